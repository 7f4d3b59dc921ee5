// Stand-in for the seller web service, which cannot be had here: its in-memory data.
// Each area adds its properties in its own SellerData.<Area>.cs; Load fills them from data/*.json.
using Newtonsoft.Json;
using System.IO;
using System.Linq;

namespace SellerServer
{
    public partial class SellerData
    {
        /// <summary>
        /// Fresh data from every *.json file of the folder, each filling the properties it names;
        /// a missing file or folder leaves those properties empty.
        /// </summary>
        public static SellerData Load(string folder)
        {
            var data = new SellerData();
            if (!Directory.Exists(folder))
                return data;

            foreach (var file in Directory.GetFiles(folder, "*.json").OrderBy(f => f))
                JsonConvert.PopulateObject(File.ReadAllText(file), data);

            return data;
        }
    }
}
