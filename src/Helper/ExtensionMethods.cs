using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.XmlDiffPatch;

namespace ChartNotesManager.Helper
{
	public static class ExtensionMethods
	{
		/// <summary>
		///     Takes RGB or RGBA values and turns it into a System.Drawing.Color
		/// </summary>
		/// <param name="color">
		///     A string with ',' seperating color values (R,G,B) or (R,G,B,A)
		/// </param>
		public static Color ToColor(this string color)
		{
			// Each fragment that fails to parse becomes 0, so "255,x,0" gives (255,0,0). A
			// fragment outside 0 to 255 makes Color.FromArgb throw an ArgumentException.
			var rgb = color?.Split(',').Select(sFragment =>
			{
				int value;
				int.TryParse(sFragment, out value);
				return value;
			}).ToArray();

			switch (rgb?.Length)
			{
				case 3:
					return Color.FromArgb(rgb[0], rgb[1], rgb[2]);
				// With four values the first one is used as alpha, so "128,255,0,0" is
				// half-transparent red.
				case 4:
					return Color.FromArgb(rgb[0], rgb[1], rgb[2], rgb[3]);
				// A null string or any count other than three or four gives Transparent.
				default:
					return Color.Transparent;
			}
		}

		public static bool XMLfilesIdentical(this string originalFile, string finalFile)
		{
			XmlDiff xmlDiff = new XmlDiff();
			//to get the XmlReader from the string
			XmlReader OriginalReader = XmlReader.Create(new StringReader(originalFile));
			XmlReader FinalReader = XmlReader.Create(new StringReader(finalFile));
			//define the writer and its properties for the diff results
			StringWriter writerSW = new StringWriter();
			XmlTextWriter diffXmlTextWriter = new XmlTextWriter(writerSW);
			diffXmlTextWriter.Formatting = Formatting.Indented;
			//these options mean that the two documents are the same
			xmlDiff.Options = XmlDiffOptions.IgnoreChildOrder | XmlDiffOptions.IgnoreWhitespace | XmlDiffOptions.IgnorePI | XmlDiffOptions.IgnoreComments;
			//get the result of the Compare of the two documents
			bool bEqual = xmlDiff.Compare(OriginalReader, FinalReader, diffXmlTextWriter);
			//to get the diff output
			string diffgram = writerSW.ToString();
			//to check whether the two documents are equal 
			return bEqual;
		}

		public static T Clone<T>(this T original)
		{
			// The runtime type needs a public parameterless constructor. Properties are assigned
			// as they are, so reference-typed values end up shared with the original; indexers
			// and properties that cannot be both read and written are skipped.
			var cloned = (T)Activator.CreateInstance(original.GetType());
			foreach (var property in original.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
				property.SetValue(cloned, property.GetValue(original));

			return cloned;
		}

		public static IList<T> DeepClone<T>(this IList<T> listToClone) where T : ICloneable =>
			listToClone.Select(item => (T)item.Clone()).ToList();

		public static bool ToBool(this object obj)
		{
			if (obj == null) return false;
			// Only "true" or "false" in any letter case gives true or false; any other text gives
			// false.
			bool.TryParse(obj.ToString().ToLower(), out var result);
			return result;
		}

		public static DateTime? ToDateTime(this object obj) =>
			DateTime.TryParseExact(obj?.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? result : (DateTime?)null;

		public static int ToInt(this object obj)
		{
			// Null, or text that is not a whole number, gives 0.
			if (int.TryParse(obj?.ToString(), out var result))
				return result;
			return 0;
		}

		public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source,
			bool newReference = false)
		{
			var ret = new ObservableCollection<T>();
			foreach (var item in source)
				if (newReference)
					ret.Add(item.Clone());
				else
					ret.Add(item);

			return ret;
		}
	}
}
