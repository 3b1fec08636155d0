/*
 * Two plain enums with no set values, so each member's number is its place in the list: font
 * categories for text controls and sound categories for controls.
 */
namespace Velneto.RetailPlatform.Media
{
	/// <summary>
	/// The font category of a text-bearing control.
	/// </summary>
	public enum TextCategory
	{
		/// <summary>
		/// First, so value 0 and the default of any unset TextCategory.
		/// </summary>
		Normal,
		Button,
		ButtonLabel,
		Button_Pro,
		Bannertext,
		Body,
		Body2,
		BodyText,
		Common_LongArrow,
		ConfigText,
		CreativesDescription,
		EditingText,
		Footer,
		Form,
		FormTitle,
		Form_Label_Bold,
		Form_Label_Normal,
		Header,
		Header4,
		Heading21,
		Heading3,
		Instructions,
		Label,
		LegalText,
		MainMenu,
		Marketing3,
		Message,
		PMBodyText,
		PMCaption,
		PMInstructions,
		PMSmallCaption,
		PMSmallInstructions,
		PMThumbnailFileID,
		PageSubTitle,
		PleaseWait,
		PriceUnit,
		Small,
		SmallBold,
		SmallButton,
		StaticContent,
		StaticText,
		SystemButton,
		ThumbProductDetails,
		ThumbProductName,
		Tiny,
		Title,
		ViewFinder14,
		medium,
		page_title,
		/// <summary>
		/// Distinct from Small, since the names differ only by case; Enum.Parse without ignoreCase
		/// keeps the two apart.
		/// </summary>
		small
	}

	/// <summary>
	/// The sound category of a control.
	/// </summary>
	public enum AudioCategory
	{
		/// <summary>
		/// The only member, value 0, so an unset AudioCategory is General.
		/// </summary>
		General
	}
}
