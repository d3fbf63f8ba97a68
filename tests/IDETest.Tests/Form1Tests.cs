using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IDETest.Tests
{
    /// <summary>
    /// Drives Form1 as Program shows it, from the folder that holds debugserver.exe (the stand-in).
    /// </summary>
    public class Form1Tests : IDisposable
    {
        readonly Form1 form;

        public Form1Tests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Environment.SetEnvironmentVariable("ARM_GDB", "gdb-multiarch");
            File.Copy("/bin/true", "firmware.elf", true);
            form = new Form1();
            form.Show();
            Field<TextBox>("tbFileDebug").Text = Path.GetFullPath("firmware.elf");
        }

        public void Dispose()
        {
            // This is null when no test clicked Call GDB.
            Process gdb = Field<Process>("processCallGDB");
            if (gdb != null)
            {
                gdb.Kill();
                // gdb's last lines still reach the form's thread through Invoke.
                Pump(() => false, 1000);
            }
            form.Dispose();
        }

        T Field<T>(string name)
        {
            // If Form1 has no field of that name, GetField gives null and this line throws.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Handles window messages every 10 ms until done returns true or the time runs out. A
        /// timeout does not throw, so callers must check what they read afterwards.
        /// </summary>
        static void Pump(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        ComboBox ChooseBackend()
        {
            Field<Button>("buttonGetListDLL").PerformClick();
            ComboBox backends = Field<ComboBox>("cblistdll");
            // Index 0 is "JTAG adapter", as GetListDllOffersEveryBackendButTheFirst shows.
            backends.SelectedIndex = 0;
            return backends;
        }

        string[] StartDebugLogs(string port, bool listAgain = false)
        {
            ChooseBackend();
            Control[] fields = Field<GroupBox>("groupBox1").Controls.Cast<Control>().ToArray();
            // In the field order of the generated group, the first TextBox is port and the last is
            // device. Index 1 of each combo box gives log=off and speed=4000 in the expected log
            // line.
            fields.OfType<TextBox>().First().Text = port;
            fields.OfType<TextBox>().Last().Text = "stm32 \"f4\"";
            foreach (ComboBox cb in fields.OfType<ComboBox>())
                cb.SelectedIndex = 1;
            int messages = 0;
            // A message box opened during the click blocks PerformClick. This form timer still
            // ticks inside that modal loop, so it closes every other open form and counts them.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                {
                    messages++;
                    box.Close();
                }
            };
            closer.Start();
            if (listAgain)
                Field<Button>("buttonGetListDLL").PerformClick();
            // Deleting the log first keeps a line left over from an earlier run from passing the
            // test.
            File.Delete("debugserver.log");
            Field<Button>("buttonStart").PerformClick();
            closer.Stop();
            Pump(() => File.Exists("debugserver.log"), 5000);
            string[] logged = File.Exists("debugserver.log") ? File.ReadAllLines("debugserver.log") : new string[0];
            // An empty port, or a list that was reloaded so no backend is chosen, must give
            // exactly one message box. A full start must give none.
            Assert.Equal(port == "" || listAgain ? 1 : 0, messages);
            return logged;
        }

        string Output(string shown)
        {
            TextBox output = Field<TextBox>("tbOutput");
            // Waits up to 10 s and returns the whole text even if shown never appeared.
            Pump(() => output.Text.Contains(shown), 10000);
            return output.Text;
        }

        string Gdb(string command, string answer)
        {
            TextBox commandline = Field<TextBox>("tbCommandline");
            commandline.Text = command;
            // Calling OnKeyUp raises KeyUp for a Return key, as if the user had pressed Enter in
            // the box.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(commandline, new object[] { new KeyEventArgs(Keys.Return) });
            return Output(answer);
        }

        [Fact]
        public void GetListDllOffersEveryBackendButTheFirst()
        {
            ComboBox backends = ChooseBackend();

            // GetItemText compares the text each item shows, not the item objects.
            Assert.Equal(new[] { "JTAG adapter", "Simulator" }, backends.Items.Cast<object>().Select(backends.GetItemText));
        }

        [Fact]
        public void ChoosingABackendShowsCommonThenOwnParameters()
        {
            ChooseBackend();

            Control[] fields = Field<GroupBox>("groupBox1").Controls.Cast<Control>().ToArray();
            Assert.Equal(new[] { "port", "log", "speed", "device" }, fields.OfType<Label>().Select(l => l.Text));
            Assert.Equal(new[] { "TextBox 0port", "ComboBox 1log", "ComboBox 0speed", "TextBox 1device" },
                fields.Where(c => !(c is Label)).Select(c => c.GetType().Name + " " + c.Name));
            // The last ComboBox is speed, as the order asserted just above shows.
            Assert.Equal(new object[] { "1000", "4000" }, fields.OfType<ComboBox>().Last().Items.Cast<object>());
            Assert.True(Field<Button>("buttonStart").Enabled);
        }

        [Fact]
        public void StartDebugStartsTheServerWithEveryField()
        {
            string[] logged = StartDebugLogs("2331");

            Assert.Equal(new[] { "start jtag.dll elf=" + Path.GetFullPath("firmware.elf") + " port=2331 device=stm32 \"f4\" log=off speed=4000" }, logged);
        }

        [Fact]
        public void StartDebugWithAnEmptyFieldOrNoBackendStartsNothing()
        {
            Assert.Empty(StartDebugLogs(""));
            // Get List DLL again leaves the new list with no backend chosen.
            Assert.Empty(StartDebugLogs("2331", true));
        }

        [Fact]
        public void CallGdbShowsGdbsFirstLines()
        {
            TextBox output = Field<TextBox>("tbOutput");
            bool offFormThread = false;
            output.TextChanged += delegate { offFormThread |= output.InvokeRequired; };

            Field<Button>("buttonCallGDB").PerformClick();

            Assert.True(Field<TextBox>("tbCommandline").Enabled);
            string shown = Output("No debugging symbols found");
            Assert.Contains("GNU gdb", shown);
            Assert.Contains("No debugging symbols found", shown);
            Assert.False(offFormThread);
        }

        [Fact]
        public void CommandlineShowsGdbsAnswersAndErrors()
        {
            Field<Button>("buttonCallGDB").PerformClick();

            Assert.Contains("$1 = 42", Gdb("print 6*7", "$1 = 42"));
            Assert.Contains("Undefined command: \"nosuch\"", Gdb("nosuch", "Undefined command"));
        }
    }
}
