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
            form = new Form1();
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Pump(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        ComboBox ChooseBackend(int index)
        {
            Field<Button>("buttonGetListDLL").PerformClick();
            ComboBox backends = Field<ComboBox>("cblistdll");
            backends.SelectedIndex = index;
            return backends;
        }

        string[] StartDebugLogs(string port)
        {
            ChooseBackend(0);
            string elf = Path.GetFullPath("firmware.elf");
            File.WriteAllText(elf, "");
            Field<TextBox>("tbFileDebug").Text = elf;
            Control[] fields = Field<GroupBox>("groupBox1").Controls.Cast<Control>().ToArray();
            fields.OfType<TextBox>().First().Text = port;
            fields.OfType<TextBox>().Last().Text = "stm32 \"f4\"";
            foreach (ComboBox cb in fields.OfType<ComboBox>())
                cb.SelectedIndex = 1;
            int messages = 0;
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
            File.Delete("debugserver.log");
            Field<Button>("buttonStart").PerformClick();
            closer.Stop();
            Pump(() => File.Exists("debugserver.log"), 5000);
            string[] logged = File.Exists("debugserver.log") ? File.ReadAllLines("debugserver.log") : new string[0];
            Assert.Equal(port == "" ? 1 : 0, messages);
            return logged;
        }

        [Fact]
        public void GetListDllOffersEveryBackendButTheFirst()
        {
            ComboBox backends = ChooseBackend(0);

            Assert.Equal(new[] { "JTAG adapter", "Simulator" }, backends.Items.Cast<object>().Select(backends.GetItemText));
        }

        [Fact]
        public void ChoosingABackendShowsCommonThenOwnParameters()
        {
            ChooseBackend(0);

            Control[] fields = Field<GroupBox>("groupBox1").Controls.Cast<Control>().ToArray();
            Assert.Equal(new[] { "port", "log", "speed", "device" }, fields.OfType<Label>().Select(l => l.Text));
            Assert.Equal(new[] { "TextBox 0port", "ComboBox 1log", "ComboBox 0speed", "TextBox 1device" },
                fields.Where(c => !(c is Label)).Select(c => c.GetType().Name + " " + c.Name));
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
        public void StartDebugWithAnEmptyFieldStartsNothing()
        {
            Assert.Empty(StartDebugLogs(""));
        }
    }
}
