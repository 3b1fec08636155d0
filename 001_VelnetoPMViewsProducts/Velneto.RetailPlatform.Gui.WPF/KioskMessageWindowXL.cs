using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Velneto.RetailPlatform.Media;

namespace Velneto.RetailPlatform.Gui.WPF
{
	/// <summary>
	/// A modal kiosk message: the text of MessageDatabaseKey over the image of
	/// BackgroundDatabaseKey, and one button a key of ButtonDatabaseKeys (comma-separated image
	/// keys), each with the text of the matching key of LabelDatabaseKeys. A touch on a button
	/// closes the window with its 0-based index in ButtonPressed. With AutoDismissSeconds above 0
	/// the window closes itself after that time with ButtonPressed = AutoDismissButtonIndex.
	/// The message is kept apart from its WPF window, so that the code using it also runs where
	/// there is no WPF (Mono): there ShowDialog shows nothing and returns null.
	/// </summary>
	public class KioskMessageWindowXL
	{
		public KioskMessageWindowXL()
		{
			ButtonPressed = -1;
			TextColor = System.Drawing.Color.Black;
		}

		public string LabelDatabaseKeys { get; set; }
		public string ButtonDatabaseKeys { get; set; }
		public string MessageDatabaseKey { get; set; }
		public string BackgroundDatabaseKey { get; set; }
		public int AutoDismissSeconds { get; set; }
		public int AutoDismissButtonIndex { get; set; }
		public System.Drawing.Color TextColor { get; set; }
		public int ButtonPressed { get; internal set; }

		public bool? ShowDialog()
		{
			try
			{
				return ShowWindow();
			}
			catch (Exception e) when (e is FileNotFoundException || e is TypeLoadException)
			{
				// The WPF assemblies are not there.
				return null;
			}
		}

		// Kept out of line, so that a missing WPF fails this call, not ShowDialog's.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool? ShowWindow()
		{
			return new MessageWindow(this).ShowDialog();
		}
	}

	/// <summary>The WPF window that shows a KioskMessageWindowXL.</summary>
	internal class MessageWindow : Window
	{
		private readonly KioskMessageWindowXL _message;

		public MessageWindow(KioskMessageWindowXL message)
		{
			_message = message;
			WindowStyle = WindowStyle.None;
			ResizeMode = ResizeMode.NoResize;
			SizeToContent = SizeToContent.WidthAndHeight;
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
			Topmost = true;
			ShowInTaskbar = false;
		}

		public new bool? ShowDialog()
		{
			Build();
			System.Windows.Forms.Form owner = System.Windows.Forms.Form.ActiveForm;
			if (owner != null)
				new WindowInteropHelper(this).Owner = owner.Handle;
			if (_message.AutoDismissSeconds > 0)
			{
				DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(_message.AutoDismissSeconds) };
				timer.Tick += delegate { timer.Stop(); Close(_message.AutoDismissButtonIndex); };
				timer.Start();
			}
			return base.ShowDialog();
		}

		private void Build()
		{
			IMediaSupport media = MediaSupport.Instance;
			Brush textBrush = new SolidColorBrush(Color.FromArgb(_message.TextColor.A, _message.TextColor.R, _message.TextColor.G, _message.TextColor.B));
			StackPanel content = new StackPanel { Margin = new Thickness(40) };
			content.Children.Add(new TextBlock
			{
				Text = media.GetTextString(_message.MessageDatabaseKey),
				Foreground = textBrush,
				FontSize = 28,
				TextWrapping = TextWrapping.Wrap,
				MaxWidth = 800,
				TextAlignment = TextAlignment.Center
			});
			StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 30, 0, 0) };
			string[] buttonKeys = Split(_message.ButtonDatabaseKeys);
			string[] labelKeys = Split(_message.LabelDatabaseKeys);
			for (int i = 0; i < buttonKeys.Length; i++)
			{
				int index = i;
				Grid face = new Grid { Width = 200, Height = 80 };
				face.Children.Add(new Image { Source = ToImageSource(media.GetImage(buttonKeys[i])), Stretch = Stretch.Fill });
				if (i < labelKeys.Length)
					face.Children.Add(new TextBlock
					{
						Text = media.GetTextString(labelKeys[i]),
						Foreground = textBrush,
						FontSize = 22,
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center
					});
				Button button = new Button { Content = face, Margin = new Thickness(15, 0, 15, 0), Padding = new Thickness(0) };
				button.Click += delegate { Close(index); };
				buttons.Children.Add(button);
			}
			content.Children.Add(buttons);
			ImageSource background = ToImageSource(media.GetImage(_message.BackgroundDatabaseKey));
			if (background != null)
				Background = new ImageBrush(background) { Stretch = Stretch.Fill };
			Content = content;
		}

		private void Close(int buttonPressed)
		{
			if (!IsVisible)
				return;
			_message.ButtonPressed = buttonPressed;
			Close();
		}

		private static string[] Split(string keys)
		{
			return string.IsNullOrEmpty(keys) ? new string[0] : Array.ConvertAll(keys.Split(','), key => key.Trim());
		}

		private static ImageSource ToImageSource(System.Drawing.Image image)
		{
			if (image == null)
				return null;
			MemoryStream png = new MemoryStream();
			lock (image)
				image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			png.Position = 0;
			BitmapImage source = new BitmapImage();
			source.BeginInit();
			source.CacheOption = BitmapCacheOption.OnLoad;
			source.StreamSource = png;
			source.EndInit();
			return source;
		}
	}
}
