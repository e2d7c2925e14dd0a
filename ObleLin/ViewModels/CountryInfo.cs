using System.Windows.Media;

namespace ObleLin.ViewModels
{
	/// <summary>
	/// 国家及其电话区号
	/// </summary>
	public class CountryInfo
	{
		public ImageSource Image { get; set; }

		/// <summary>
		/// 区号，例如 +86
		/// </summary>
		public string PhonePrefix { get; set; }

		public int CountryCode { get; set; }
	}
}
