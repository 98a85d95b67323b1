using System.IO;
using CsvHelper;

namespace BravoNor.Utilities
{
	public class CsvUtilFactory
	{
		/// <summary>
		/// A CSV reader over the text; every row, the first included, is a record.
		/// </summary>
		public IReader CreateCsvStringReader(string text)
		{
			return new CsvReader(new StringReader(text));
		}
	}
}
