using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Velneto.RetailPlatform.Media
{
	/// <summary>
	/// The media store shipped with the program: the folder Media beside the program holds
	/// MediaStore.tsv, one tab-separated row a line (kind, key, value), and Images/&lt;key&gt;.png.
	/// Rows: "text  key  value" ("\n" in the value is a line break), "color  key  #RRGGBB or a
	/// colour name", "language  code". Lines starting with # are comments.
	/// </summary>
	public class MediaSupport : IMediaSupport
	{
		public const string StoreFileName = "MediaStore.tsv";
		public const string ImageFolderName = "Images";

		private static IMediaSupport _instance;

		private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();
		private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();
		private readonly string _imageFolder;
		private readonly string _language = "";
		private Image _placeholder;

		/// <summary>
		/// The store in the Media folder beside the program.
		/// </summary>
		public static IMediaSupport Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new MediaSupport(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media"));
				}
				return _instance;
			}
		}

		/// <summary>
		/// Loads the store in the given folder.
		/// </summary>
		public MediaSupport(string folder)
		{
			_imageFolder = Path.Combine(folder, ImageFolderName);
			foreach (string line in File.ReadAllLines(Path.Combine(folder, StoreFileName)))
			{
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				string[] row = line.Split('\t');
				switch (row[0])
				{
					case "text":
						_texts[row[1]] = row[2].Replace("\\n", "\n");
						break;
					case "color":
						_colors[row[1]] = ColorTranslator.FromHtml(row[2]);
						break;
					case "language":
						_language = row[1];
						break;
					default:
						throw new InvalidDataException("Unknown row kind in " + StoreFileName + ": " + line);
				}
			}
		}

		public string CurrentLanguage
		{
			get { return _language; }
		}

		public string GetTextString(string key)
		{
			string text;
			if (key == null || !_texts.TryGetValue(key, out text))
				return key;
			return text;
		}

		public string GetTextStringSubst(string key, string[] args)
		{
			return string.Format(GetTextString(key), args);
		}

		public Color GetColor(string key)
		{
			Color color;
			if (key == null || !_colors.TryGetValue(key, out color))
				return Color.Empty;
			return color;
		}

		public Image GetImage(string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;
			lock (_images)
			{
				Image image;
				if (!_images.TryGetValue(key, out image))
				{
					string path = Path.Combine(_imageFolder, key + ".png");
					if (File.Exists(path))
					{
						using (Image file = Image.FromFile(path))
							image = new Bitmap(file);
					}
					else
					{
						image = Placeholder;
					}
					_images[key] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// The blank image that stands for missing art: a plain grey field with a thin frame.
		/// </summary>
		private Image Placeholder
		{
			get
			{
				if (_placeholder == null)
				{
					Bitmap blank = new Bitmap(64, 64);
					using (Graphics g = Graphics.FromImage(blank))
					{
						g.Clear(Color.Gray);
						g.DrawRectangle(Pens.DarkGray, 0, 0, 63, 63);
					}
					_placeholder = blank;
				}
				return _placeholder;
			}
		}
	}
}
