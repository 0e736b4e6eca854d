/*
 * Event data that carries a table row index, set once through the constructor.
 */
using System;

namespace GARSAVO.LM.Controls.CustomControls.ZTable.EventArguments
{
    public class JTableEventArgs : EventArgs
    {
        /// <summary>
        /// Stays -2 when the parameterless constructor is used.
        /// </summary>
        private int rowIndex = -2;

        public int RowIndex
        {
            get { return rowIndex; }
            private set { rowIndex = value; }
        }

        public JTableEventArgs()
        { }
        public JTableEventArgs(int rowIndex)
        {
            this.rowIndex = rowIndex;
        }

    }

}
