using DORVINIX.UI.Types;

namespace DORVINIX.UI
{
	/// <summary>
	/// Stands for one image file of the open property, so that the edit commands can act on it.
	/// </summary>
	public class UIImageString : IUIObject
	{
		private string fImageFile;

		/// <summary>
		/// Initializes the object with the path of the image file.
		/// </summary>
		public UIImageString(string imageFile)
		{
			fImageFile = imageFile;
		}

		/// <summary>
		/// Gets the path of the image file.
		/// </summary>
		public string ImageFile
		{
			get { return fImageFile; }
		}

		public UITypeBase GetUIType(Clipboard storage)
		{
			return new ImageUIType(storage);
		}
	}
}
