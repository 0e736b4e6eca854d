/*
 * Turns a DataSet into gzip-compressed bytes and back by serializing a DataSetSurrogate wrapper
 * with BinaryFormatter. Both directions return null on null input or on any exception, so a caller
 * cannot tell a failure from a null argument. When reading, the formatter may bind only the
 * surrogate type, and the DataSet is then rebuilt from it.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace GARSAVO.LM.Utilities.Helpers 
{
    public class DataSetSurrogateHelper 
    {
        public static byte[] GetGZipBytesFromDataSet(DataSet dataSet) 
        {
            if (dataSet == null)
            {
                return null;
            }

            try 
            {
                byte[] resultBytes = null;
                DataSetSurrogate dataSetSurrogate = new DataSetSurrogate(dataSet);
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream()) 
                {
                    bf.Serialize(ms, dataSetSurrogate);
                    // ToArray copies the whole written buffer regardless of stream position, so
                    // the full serialized surrogate is compressed.
                    resultBytes = GZipStreamHelper.Compress(ms.ToArray());
                    ms.Close();
                }

                return resultBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static DataSet GetDataSetFromGZipBytes(byte[] gZipBytes) 
        {
            if (gZipBytes == null) 
            {
                return null;
            }

            try 
            {
                byte[] byteArr = GZipStreamHelper.Decompress(gZipBytes);
                BinaryFormatter bf = new BinaryFormatter();
                // Only the surrogate itself is made from the bytes.
                bf.Binder = new DataSetSurrogateBinder();
                // The as-cast yields null rather than throwing when the root object is not a
                // surrogate.
                DataSetSurrogate dataSetSurrogate = bf.Deserialize(new MemoryStream(byteArr)) as DataSetSurrogate;
                if (dataSetSurrogate == null)
                {
                    return null;
                }

                return dataSetSurrogate.ConvertToDataSet();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private class DataSetSurrogateBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared and the assembly name is ignored; a mismatch
                // throws, and the caller's catch turns that into a null result.
                if (typeName != typeof(DataSetSurrogate).FullName)
                {
                    throw new SerializationException(typeName);
                }
                return typeof(DataSetSurrogate);
            }
        }
    }
}
