// Stand-in for the LANNOTRA platform's start: builds a CIO for the I-8026W module in a slot and calls the plug-in.
using Platform;

class Host
{
    static void Main(string[] args)
    {
        CIO io = new CIO();
        io.module.ID = "I-8026W";
        io.slotLocate = args.Length > 0 ? int.Parse(args[0]) : 1;
        IPlugin plugin = new LANNOTRA.I8026W();
        plugin.Execute(io, false);
    }
}
