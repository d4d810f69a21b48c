/*
 * Saves and loads IXmlSerializable objects as encrypted XML text, either in the app's personal
 * folder or from bundled Android assets, and appends to size-capped log files. A read loads the
 * file text and passes it to DecryptXMLData, which decrypts it with RC2, parses it and lets a new
 * T fill itself through ReadXml. WriteXMLFile wraps WriteXml output in an element named after T,
 * encrypts it and overwrites the file. Errors are caught inside each method and turned into
 * default(T) or false instead of being thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorsaBex.Classes.Utils
{
	public class FileManager
	{
		private const string EncryptionKey = "ENCRYPTION_KEY";

		public static T DecryptXMLData<T> (string encryptedXMLData) where T: IXmlSerializable, new ()
		{
			try {
				Decryptor xmlDecryptor = new Decryptor(EncryptionAlgorithm.Rc2, Encoding.ASCII.GetBytes("INIT_VEC"));
				string decryptedXMLString = xmlDecryptor.Decrypt(encryptedXMLData, EncryptionKey);

				var xmlMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(decryptedXMLString));
				var reader = XmlReader.Create(xmlMemoryStream);

				// The new() constraint is needed because the object is created empty and then
				// fills itself from the reader.
				T xmlObject = new T();
				xmlObject.ReadXml(reader);
				return xmlObject;
			} catch (Exception e) {
				Log.WriteLog("FileManager.DecryptXMLData Error: " + e.Message);
				// For a reference-type T this is null, so callers must treat a null result as
				// failure.
				return default(T);
			}
		}

		public static bool FindXMLFile (string xmlfilename)
		{
			try {
				string Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), xmlfilename);	
				return File.Exists(Filename);
			} catch (Exception e) {
				Log.WriteLog("FileManager.FindXMLFile Error: " + e.Message);
				return false;
			}
		}

		public static T ReadBundledXMLFile<T> (string xmlfilename) where T: IXmlSerializable, new ()
		{
			try {
				// Bundled files are read from the assets data/ folder, so "a.xml" opens
				// data/a.xml, and they must be in the same encrypted format as saved files.
				var stream = Android.App.Application.Context.Assets.Open("data/" + xmlfilename);
				var Reader = new StreamReader (stream);
				string EncryptedXMLData = Reader.ReadToEnd();
				Reader.Close();

				return DecryptXMLData<T>(EncryptedXMLData);
			} catch (Exception e) {
				Log.WriteLog("FileManager.ReadBundledXMLFile Error: " + e.Message);
				return default(T);
			}
		}

		public static T ReadXMLFile<T> (string xmlfilename) where T: IXmlSerializable, new ()
		{
			try {
				string Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), xmlfilename);
				var Reader = new StreamReader (Filename);
				string EncryptedXMLData = Reader.ReadToEnd();
				Reader.Close();

				return DecryptXMLData<T>(EncryptedXMLData);
			} catch (Exception e) {
				Log.WriteLog("FileManager.ReadXMLFile Error: " + e.Message);
				return default(T);
			}
		}

		public static bool WriteXMLFile<T> (string xmlfilename, T xmlobject) where T: IXmlSerializable
		{
			try {
				var sb = new StringBuilder();
				var writer = XmlWriter.Create(sb);
				writer.WriteStartDocument();
				// The outer element is named with T's namespace-qualified type name, and WriteXml
				// writes its content inside it.
				writer.WriteStartElement(typeof(T).FullName);
				xmlobject.WriteXml(writer);
				writer.WriteEndElement();
				writer.WriteEndDocument();
				writer.Close();

				Encryptor xmlEncryptor = new Encryptor(EncryptionAlgorithm.Rc2, EncryptionKey);
				string XMLString = sb.ToString();
				string EncryptedXMLString = xmlEncryptor.Encrypt(XMLString);

				string Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), xmlfilename);	
				// This StreamWriter is not in append mode, so any existing file with that name is
				// replaced.
				var Writer = new StreamWriter (Filename);
				Writer.Write (EncryptedXMLString);
				Writer.Close();

				return true;
			} catch (Exception e) {
				Log.WriteLog("FileManager.WriteXMLFile Error: " + e.Message);
				return false;
			}
		}

		public static void WriteLog (string logfilename, string message)
		{
			try {
				string Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), logfilename);
				var Writer = new StreamWriter (Filename, true);
				Writer.WriteLine(message);
				Writer.Close();

				FileInfo info = new FileInfo(Filename);
				// After each append the size is checked: past 5,000,000 bytes the log is copied to
				// name.archive, replacing any earlier archive, and then deleted, so the next write
				// starts a new file.
				if(info.Length > 5000000) {
					File.Copy(info.FullName, info.FullName + ".archive", true);
					File.Delete(info.FullName);
				}
			} catch (Exception) {}
		}
	}
}
