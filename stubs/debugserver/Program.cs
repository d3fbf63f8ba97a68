// Stand-in for debugserver.exe, the outside server that drives the target board through its
// backend DLLs. It lists the backends of parameter.xml and logs a start request; it talks to no board.
using System;
using System.IO;
using System.Xml;

namespace DebugServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            string xml = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "parameter.xml"));
            if (args.Length == 1 && args[0] == "-list")
            {
                Console.Write(xml);
                return 0;
            }
            string dllName = null, elfPath = null, line = "";
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                string name = args[i].TrimStart('-');
                if (name == "DllName")
                    dllName = args[i + 1];
                else if (name == "elfPath")
                    elfPath = args[i + 1];
                else
                    line += " " + name + "=" + args[i + 1];
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            bool known = false;
            foreach (XmlElement dll in doc.GetElementsByTagName("dll"))
                known |= dll.GetAttribute("name") == dllName;
            if (!known)
            {
                Console.WriteLine("unknown backend: " + dllName);
                return 1;
            }
            if (elfPath == null || !File.Exists(elfPath))
            {
                Console.WriteLine("no such elf file: " + elfPath);
                return 1;
            }
            line = "start " + dllName + " elf=" + elfPath + line;
            Console.WriteLine(line);
            File.AppendAllText("debugserver.log", line + Environment.NewLine);
            return 0;
        }
    }
}
