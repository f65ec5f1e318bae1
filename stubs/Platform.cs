// Stand-in for the LANNOTRA platform, the host program that loads this plug-in: only the members the plug-in uses.
using System;

namespace Platform
{
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }

    public class Module
    {
        public string ID;
    }

    public class CIO
    {
        public Module module = new Module();
        public int slotLocate;
    }

    public static class EventCenter
    {
        public static void Raise(string title, string message)
        {
            Console.WriteLine(title + ": " + message);
        }
    }
}
