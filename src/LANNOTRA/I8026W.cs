/*
 * Plugin entry that opens a modal dialog for the module described by io and reports any failure
 * through EventCenter under the module's ID instead of letting it propagate.
 */
using System;
using System.Windows.Forms;
using Platform;

namespace LANNOTRA
{
    public class I8026W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8026W myForm = new frmI8026W(io);
                if (myForm.ShowDialog() == DialogResult.OK)
                {
                    myForm.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                myForm.Dispose();
            }
            catch (Exception ex)
            {
                // The message starts with the module ID, so the failing slot's module can be
                // identified.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }
}
