/*
 * Base for settings objects persisted as XML: subclasses add serializable public properties, and
 * the nested XmlUtil moves them between a file and an instance. XmlUtil pairs a fresh
 * XmlSerializer with fixed reader and writer settings. Load deserializes into the requested type
 * or falls back to a new instance, then calls OnSettingsLoaded, sets FileName and clears
 * IsModified. Save writes through a temporary file and clears IsModified on success. HasChanges
 * compares two instances by their serialized bytes; FileName and IsModified are XmlIgnore, so they
 * stay out of both the file and that comparison.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;

namespace Got.Libraries
{
	
	
	// ********************************************************************
	/// <summary>
	/// The base class for a generic settingsfile object
	/// which is de-/serialized from/to an xml file.
	/// </summary>
	public abstract class SettingsFile
	{
		/// <summary>
		/// Target path for Save; only assigned through the property, which rejects null and empty
		/// text.
		/// </summary>
		private string _FileName;
		/// <summary>
		/// Dirty flag that this class only ever clears, in Save and Load; setting it is left to
		/// callers and subclasses.
		/// </summary>
		private bool _IsModified;
		
		
		
		// ------------------------------------------------------------
		public SettingsFile()
		{
		}
		
		
		
		// ------------------------------------------------------------
		public SettingsFile( string fileName )
		{
			this.FileName = fileName;
		}
		
		
		
		// ------------------------------------------------------------
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		public string FileName
		{
			get { return _FileName; }
			set
			{
				// Empty text is rejected with ArgumentNullException as well, the same exception
				// type as for null.
				if( value == null || value == "" )
				{
					throw new ArgumentNullException("FileName");
				}
				_FileName = value;
			}
		}
		
		
		// ------------------------------------------------------------
		[System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		public bool IsModified
		{
			get { return _IsModified; }
			set { _IsModified = value; }
		}
		
		
		
		// ------------------------------------------------------------
		/// <summary>
		/// An overrideable method which is called when the object
		/// is de-serialized from an xml file.
		/// </summary>
		public virtual void OnSettingsLoaded()
		{
		}
		
		
		
		// ------------------------------------------------------------
		public bool HasChanges( SettingsFile settingsFile )
		{
			// A missing object counts as different, so comparing against null always reports
			// changes.
			if( settingsFile == null )
			{
				return true;
			}
			
			// Do a byte-wise comparison of two memory streams
			// which contain the serialized two objects and return
			// the result.

			using( MemoryStream memoryStream1 = new MemoryStream() )
			using( MemoryStream memoryStream2 = new MemoryStream() )
			{
				// Both objects go through the same serializer and writer settings, so equal byte
				// sequences mean every serialized property matches.
				XmlUtil.Serialize( this          , memoryStream1 );
				XmlUtil.Serialize( settingsFile  , memoryStream2 );
				return !Enumerable.SequenceEqual( memoryStream1.ToArray(), memoryStream2.ToArray() );
			}
		}
		
		
		
		// ------------------------------------------------------------
		public void Save( string fileName )
		{
			// A non-empty argument replaces the stored FileName; null or empty means save to the
			// current one.
			if( fileName != null && fileName != "" )
			{
				FileName = fileName;
			}
			
			if( FileName == null || FileName == "" )
			{
				throw new ArgumentNullException("FileName");
			}
			
			try
			{
				// Serializing into a temp file first means a serialization error leaves the
				// existing target untouched; only a completely written file is copied over it.
				string tempFileName = Path.GetTempFileName();
				FileStream fileStream = null;
				try
				{
					fileStream = File.Create( tempFileName );
					XmlUtil.Serialize( this, fileStream );
					// The stream must be closed before File.Copy so all data is flushed and the
					// temp file is not held open; the second Close in finally then does no harm.
					fileStream.Close();

					File.Copy( tempFileName, FileName, true );

					// Reached only after the copy succeeded, so a failed save leaves IsModified as
					// it was.
					IsModified = false;
				}
				finally
				{
					if( fileStream != null )
						fileStream.Close();
					
					try
					{
						// Errors while deleting the temp file are swallowed so they cannot mask
						// the result of the save.
						File.Delete( tempFileName );
					}
					catch(Exception)
					{
					}
				}
			}
			catch(Exception ex)
			{
				// Every failure, whether serialization or file I/O, surfaces as
				// ApplicationException naming the target file, with the original error as inner
				// exception.
				throw new ApplicationException(string.Format("Failed to save the settings file \"{0}\".", this.FileName), ex );
			}
		}
		
		
		
		// ------------------------------------------------------------
		/// <summary>
		/// If an exception occurs during the deserialization, an empty
		/// SettingsFile object is returned rather than throwing the
		/// exception.
		/// 
		/// This technique is specifically useful when loading a setting
		/// file from another application may not be happened.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="type"></param>
		/// <param name="returnBlankOnException"></param>
		/// <returns></returns>
		public static SettingsFile Load( string fileName, Type type, bool returnBlankOnException = true )
		{
			if( fileName == null || fileName == "" )
			{
				throw new ArgumentNullException("fileName");
			}
			if( type == null )
			{
				throw new ArgumentNullException("type");
			}
			
			SettingsFile settingsFile = null;
			
			FileStream fileStream = null;

			try
			{
				FileInfo file = new FileInfo( fileName );
				
				// With returnBlankOnException, a missing or zero-length file is skipped silently
				// and yields a new instance. Without it, the file is always opened, so a missing
				// file throws.
				if( !returnBlankOnException || ( file.Exists && file.Length > 0 ) )
				{
					fileStream = File.OpenRead( fileName );
					settingsFile = (SettingsFile)XmlUtil.Deserialize( fileStream, type );
				}
			}
			catch(Exception ex)
			{
				if( returnBlankOnException )
				{
					// The error is only logged and settingsFile stays null, so the blank-instance
					// path takes over.
					Instrumentation.LogManager.Add("", ex );
				}
				else
				{
					throw;
				}
			}
			finally
			{
				// Close the input stream.
				if( fileStream != null )
				{
					fileStream.Close();
				}
			}
			
			// If the settings file can't be instantiated, create
			// a blank one.
			if( settingsFile == null )
			{
				// Needs type to derive from SettingsFile and have a public parameterless
				// constructor; otherwise this throws whatever returnBlankOnException says.
				settingsFile = (SettingsFile)Activator.CreateInstance(type);
			}
			
			
			// Call the method OnSettingsLoaded() overriden by a child class...
			settingsFile.OnSettingsLoaded();

			// Assigned after OnSettingsLoaded, so an override cannot rely on FileName, and any
			// IsModified it sets is reset to false here.
			settingsFile.FileName   = fileName;
			settingsFile.IsModified = false;
			
			return settingsFile;
		}


		// ------------------------------------------------------------
		/// <summary>
		/// Helper for the xml de-/serialization of settings files.
		/// </summary>
		private static class XmlUtil
		{
			/// <summary>
			/// Xml settings file encoding
			/// </summary>
			private static readonly Encoding _TextEncoding = new UTF8Encoding( /*encoderShouldEmitUTF8Identifier*/false, /*throwOnInvalidBytes*/true );
			
			
			
			// -------------------------------------------------------------------
			public static Encoding TextEncoding
			{
				get
				{ 
					return _TextEncoding;
				}
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlSerializer GetXmlSerializer( Type type )
			{
				if( type == null )
				{
					throw new ArgumentNullException("type");
				}
				
				return new XmlSerializer( type );
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlSerializer GetXmlDeserializer( Type type )
			{
				if( type == null )
				{
					throw new ArgumentNullException("type");
				}
				
				return new XmlSerializer( type );
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlWriterSettings GetXmlWriterSettings()
			{
				XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
				
				xmlWriterSettings.CheckCharacters = true;
				// Document conformance requires exactly one root element, which the serializer
				// provides.
				xmlWriterSettings.ConformanceLevel = ConformanceLevel.Document;
				
				// UTF-8 without a byte order mark; the encoder throws on unencodable data such as
				// lone surrogates instead of substituting.
				xmlWriterSettings.Encoding = TextEncoding;
				
				// Enable autoformat with a tab indent.
				xmlWriterSettings.Indent        = true;
				xmlWriterSettings.IndentChars   = "\t";
				
				// controls how carriage returns are written in text
				xmlWriterSettings.NewLineChars    = "\n";
				// Line breaks a normalizing reader would lose, such as carriage returns in text,
				// are written as character entities so values round-trip; "\n" is used between
				// elements.
				xmlWriterSettings.NewLineHandling = NewLineHandling.Entitize;
				
				return xmlWriterSettings;
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlWriter GetXmlWriter( Stream stream )
			{
				return XmlWriter.Create( stream, GetXmlWriterSettings() );
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlReaderSettings GetXmlReaderSettings()
			{
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
				
				xmlReaderSettings.CheckCharacters = true;
				xmlReaderSettings.IgnoreComments = true;
				xmlReaderSettings.IgnoreProcessingInstructions = true;
				// Whitespace-only nodes between elements are dropped; text inside elements is
				// kept.
				xmlReaderSettings.IgnoreWhitespace = true;
				xmlReaderSettings.ValidationType = ValidationType.None;
				xmlReaderSettings.ValidationFlags = XmlSchemaValidationFlags.None;
				// With no resolver, external resources referenced by a document are not loaded.
				xmlReaderSettings.XmlResolver = null;
				
				return xmlReaderSettings;
			}
			
			
			
			// -------------------------------------------------------------------
			private static XmlReader GetXmlReader( Stream stream )
			{
				return XmlReader.Create( stream, GetXmlReaderSettings() );
			}
			
			
			
			// -------------------------------------------------------------------
			public static void Serialize( object data, Stream stream )
			{
				if( stream == null )
				{
					throw new ArgumentNullException("stream");
				}
				if( data == null )
				{
					throw new ArgumentNullException("object");
				}
				
				XmlWriter xmlWriter = null;
				
				try
				{
					xmlWriter = GetXmlWriter( stream );
					
					// The runtime type is used, so a subclass passed as SettingsFile still
					// serializes all of its own properties.
					XmlSerializer xmlSerializer = GetXmlSerializer( data.GetType() );
					xmlSerializer.Serialize( xmlWriter, data );
				}
				finally
				{
					if( xmlWriter != null )
					{
						// CloseOutput keeps its default of false, so Close flushes the XML into
						// the stream but leaves the caller's stream open.
						xmlWriter.Close();
					}
				}
			}
			
			
			
			// -------------------------------------------------------------------
			public static object Deserialize( Stream stream, Type type )
			{
				if( stream == null )
				{
					throw new ArgumentNullException("stream");
				}
				if( type == null )
				{
					throw new ArgumentNullException("type");
				}
				
				object                result;
				XmlReader             xmlReader = null;
				
				try
				{
					xmlReader = GetXmlReader( stream );
					
					XmlSerializer xmlDeserializer = GetXmlDeserializer( type );
					// XmlSerializer reports malformed XML or a mismatching root element as
					// InvalidOperationException; Load catches it.
					result = xmlDeserializer.Deserialize( xmlReader );
				}
				finally
				{
					if( xmlReader != null )
					{
						xmlReader.Close();
					}
				}
				
				return result;
			}
		}
	}
}
