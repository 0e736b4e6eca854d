// Stand-in for the Jet OLE DB provider's OleDbParameter and its collection: values bound in
// order to the '?' placeholders, as OLE DB binds them.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public void Clear() { Items.Clear(); }

        public void AddRange(OleDbParameter[] values) { Items.AddRange(values); }
    }
}
