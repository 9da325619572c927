/*
 * Serializes a Registration to JSON text with one serializer shared by all calls; Sender posts the
 * result as the registration body.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Dravaza.CAT.Factory
{
    public static class String
    {
        /// <summary>
        /// Built once for the Registration type; member types such as Meta and Client are reached
        /// through that contract.
        /// </summary>
        private static DataContractJsonSerializer Serializer = new DataContractJsonSerializer(typeof(Model.Registration));

        public static string Generate(Model.Registration model, Encoding encoding = null)
        {
            string str;

            using (var ms = new MemoryStream())
            { 
                // Members left null with EmitDefaultValue false are skipped here, while required
                // members are written even when null.
                Serializer.WriteObject(ms, model);
                byte[] json = ms.ToArray();
                // The serializer writes UTF-8 bytes; the chosen encoding applies when the text is
                // sent.
                str = Encoding.UTF8.GetString(json, 0, json.Length);
            }

            return str;
        }
    }
}
