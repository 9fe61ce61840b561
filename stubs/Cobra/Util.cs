// Stands in for the host program's library: list items and plug-in parameter storage.
using System.Data;
using System.IO;

namespace Cobra.Util
{
    public class CustomComboBoxItem
    {
        public CustomComboBoxItem(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
    }

    public static class PluginParam
    {
        // Reads XML written with its inline schema into the data set; the data set's own tables take the rows
        // (Mono cannot read back the key of a relation from an inline schema).
        public static void ReadXml(DataSet dataSet, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                dataSet.ReadXml(reader, XmlReadMode.IgnoreSchema);
            }
        }
    }
}
