/*
 * Holds a caption and a URL string as two plain get/set properties, with no logic or checks.
 */
namespace RenneVo.Core
{
	/// <summary>Summary description for HelpMenuItem.</summary>
	public class HelpMenuItem
	{
		private string _caption;
		private string _url;

		public string Caption
		{
			get
			{
				return _caption;
			}
			set
			{
				_caption = value;
			}
		}

		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}

	}

}
