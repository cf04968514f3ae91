/*
 * Holds one postal address in public string fields that start empty, except State, which starts as
 * a placeholder prompt.
 */
namespace RenneVo.MyCRM
{
	public class AddressData
	{
		public string Line1 = "";
		public string Line2 = "";
		public string City = "";
		public string State = "<Select a state>";
		public string Zip = "";

		public AddressData()
		{
		}

		/// <summary>
		/// Stores each argument as given, so a null argument replaces the empty default with null.
		/// </summary>
		public AddressData( string l1, string l2, string city, string st, string zip )
		{
			Line1 = l1;
			Line2 = l2;
			City = city;
			State = st;
			Zip = zip;
		}
	}
}
