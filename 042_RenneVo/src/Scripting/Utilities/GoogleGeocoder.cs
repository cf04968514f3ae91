/*
 * Geocodes an address by requesting XML from the Google Maps geo endpoint in the constructor and
 * keeping the parsed document. Every property then queries that one cached document, so reading
 * them makes no further requests, while a failed download or malformed XML throws from the
 * constructor. Coordinate and GeoData are plain field holders that nothing here fills.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Web;
using RenneVo.Core;

namespace RenneVo.Scripting.Utilities
{
	public class GoogleGeocoder
	{
		private string _address;
		private XPathDocument _doc;
		private XPathNavigator _nav;

		public GoogleGeocoder(string googleMapsKey, string address)
		{
			_address = address;
			
			// The address is URL-encoded before insertion; the key is placed as given.
			string url = String.Format("http://maps.google.com/maps/geo?q={0}&output={1}&key={2}", HttpUtility.UrlEncode(address), "xml", googleMapsKey);
			
			string result = WebProbe.GetWebClient().DownloadString( url);

			_doc = new XPathDocument(new StringReader(result));
			_nav = _doc.CreateNavigator();
			_nav.MoveToRoot();
		}

		public string RawAddress
		{
			get
			{
				return this._address;
			}
		} 
		
		public int Status
		{
			get
			{
				// Matching on local-name() finds the element whatever namespace the response
				// declares, and // returns the first such element in document order.
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'code']");
				if (node != null)
				{
					return node.ValueAsInt;
				}
				// -1000 marks a response with no code element; since it is not 200, Success
				// reports false.
				return -1000;
			}
		}
		
		public bool Success
		{
			get
			{
				return Status == 200;
			}
		}

		public string CountryNameCode
		{
			get
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'CountryNameCode']");
				if (node != null)
				{
					return node.Value;
				}
				// A missing element yields an empty string rather than null, as in the other text
				// properties.
				return "";
			}
		}
		
		public string CountryName
		{
			get	
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'CountryName']");
				if (node != null)
				{
					return node.Value;
				}
				return "";
			}
		}
		
		public string AdministrativeAreaName
		{
			get
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'AdministrativeAreaName']");
				if (node != null)
				{
					return node.Value;
				}
				return "";
			}
		}
		
		public string ThoroughfareName
		{
			get
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'ThoroughfareName']");
				if (node != null)
				{
					return node.Value;
				}
				return "";
			}
		}
		
		public string LocalityName
		{
			get
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'LocalityName']");
				if (node != null)
				{
					return node.Value;
				}
				return "";
			}
		}
		
		public string PostalCodeNumber
		{
			get
			{
				XPathNavigator node = _nav.SelectSingleNode("//*[local-name() = 'PostalCodeNumber']");
				if (node != null)
				{
					return node.Value;
				}
				return "";
			}
		}
	}

	public class Coordinate
	{
		public float Longitude;
		public float Latitude;
	}

	public class GeoData
	{
		public string SearchAddress;
		public GeoStatusCode Status; 
		public GeoAddressAccuracy Accuracy;
		public Coordinate Coordinate;
	}
}
