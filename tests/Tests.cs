using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;
using Platform;
using LANNOTRA;
using pac8026WNet;

[TestFixture]
public class Tests
{
    CIO io = new CIO();

    [SetUp]
    public void Slot2()
    {
        io.module.ID = "I-8026W";
        io.slotLocate = 2;
    }

    static void Click(frmI8026W form, Button button, int ch, string hex)
    {
        form.numChannel.Value = ch;
        form.txtHex.Text = hex;
        button.PerformClick();
    }

    [Test]
    public void ExecuteOpensTheDialogAndRaisesNothing()
    {
        string title = null;
        Timer timer = new Timer();
        timer.Tick += delegate { Form form = Application.OpenForms[Application.OpenForms.Count - 1]; title = form.Text; form.DialogResult = DialogResult.OK; };
        timer.Start();
        TextWriter console = Console.Out;
        StringWriter raised = new StringWriter();
        Console.SetOut(raised);
        ((IPlugin)new I8026W()).Execute(io, false);
        Console.SetOut(console);
        timer.Dispose();
        Assert.AreEqual("I-8026W====Slot[2]", title);
        Assert.AreEqual("", raised.ToString());
    }

    [Test]
    public void WriteAOIsReadBackOnTheWiredAIChannel()
    {
        using (frmI8026W form = new frmI8026W(io))
        {
            form.Show();
            Click(form, form.btnWriteAO, 1, "1234");
            Assert.AreEqual("OK", form.lblStatus.Text);
            Click(form, form.btnReadAI, 3, "");
            Assert.AreEqual("1234", form.txtHex.Text);
        }
    }

    [Test]
    public void BadHexAndMissingAOChannelChangeNothing()
    {
        using (frmI8026W form = new frmI8026W(io))
        {
            form.Show();
            Click(form, form.btnWriteAO, 0, "7F");
            Click(form, form.btnWriteAO, 0, "");
            Assert.AreNotEqual("OK", form.lblStatus.Text);
            Click(form, form.btnWriteAO, 4, "55");
            Assert.AreEqual("Error -1", form.lblStatus.Text);
            Click(form, form.btnReadAI, 4, "");
            Assert.AreEqual("7F", form.txtHex.Text);
        }
    }

    [Test]
    public void Arr2StrDecodesAUnicodeBuffer()
    {
        Assert.AreEqual("I-8026W", pac8026WCli.Arr2Str(Encoding.Unicode.GetBytes("I-8026W")));
    }
}
