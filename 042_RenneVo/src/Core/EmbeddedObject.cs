/*
 * Holds a byte array with an ID and a timestamp. The object is filled either from a file's
 * contents or through its setters, and the bytes are handed back as a stream. CreateFromFile
 * throws when the path does not exist and stamps the object with the local time.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace RenneVo.Core
{
	public class EmbeddedObject : ICloneable
	{
		private string _id;
		private DateTime _stamp;
		private byte[] _bytes;

		public static EmbeddedObject CreateFromFile(string id, string path)
		{
			if (!File.Exists(path))
			{
                throw new Exception("Cannot create embedded object...File Not Found");
			}

			return new EmbeddedObject() { ID = id, Bytes = File.ReadAllBytes(path), Stamp = DateTime.Now };
		}

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public DateTime Stamp
		{
			get { return _stamp; }
			set { _stamp = value; }
		}

        public byte[] Bytes
		{
			get { return _bytes; }
			set { _bytes = value; }
		}

        public Stream GetStream()
		{
			// Each call returns a new stream that starts at position zero and wraps the same
			// array.
			return new MemoryStream(this.Bytes);
		}

        /// <summary>
        /// MemberwiseClone copies field references, so a clone shares the same byte array.
        /// </summary>
        public object Clone() { return this.MemberwiseClone(); }
	}
}
