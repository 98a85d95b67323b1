using System.Collections.Generic;
using BravoNor.Game;
using CsvHelper;

namespace BravoNor.Utilities
{
    public class AssetBundleLocalizedStringReader : LocalizedStringReader
    {
        [Inject]
        public StringLoader StringLoader { private get; set; }

        [Inject]
        public CsvUtilFactory CsvUtilFactory { private get; set; }
        
        /// <summary>
        /// Each call builds a new dictionary, so callers never share one map.
        /// </summary>
        public virtual Dictionary<string, string> ReadStrings(string assetPath)
        {
            string text = StringLoader.Load(assetPath);

            Dictionary<string, string> stringMap = new Dictionary<string, string>();
            PopulateStringMap(text, stringMap);
            return stringMap;
        }

        /**
         * Populates a dictionary with a mapping of keys to localized text strings from the given string text.
         */
        void PopulateStringMap(string text, IDictionary<string, string> stringMap)
        {
            using (IReader csvReader = CsvUtilFactory.CreateCsvStringReader(text))
            {
                // Every record is read as a pair: field 0 is the key and field 1 is its text.
                while (csvReader.Read())
                {
                    string key = csvReader.GetField(0);
                    string value = csvReader.GetField(1);

                    // Apparently different systems use different text encodings for line breaks, and we want to
                    // support \r\n encodings. All linebreaks must end in \n because that's all unity can support.
                    string fixedValue = value.Replace("\r", string.Empty);
                    // A key that appears again replaces the earlier text instead of throwing, so
                    // the last row wins.
                    stringMap[key] = fixedValue;
                }
            }
        }
    }
}
