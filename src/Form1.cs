/*
 * Drives two external tools from one window. Get List DLL runs debugserver.exe with -list, parses
 * its standard output as XML into listDLL, and fills a combo box with every entry after the first.
 * Picking an entry lays out input controls for the first entry's parameters followed by the chosen
 * entry's, and Start Debug turns their values into name/value pairs and launches debugserver.exe
 * with -start. Call GDB separately starts gdb on the chosen .elf file with redirected streams: its
 * output and error lines reach tbOutput through the shared outputData field and Invoke, and lines
 * typed in tbCommandline are written to its input.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.IO;

namespace IDETest
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Replaced with a new combo box on each list load; buttonStart_Click reads the chosen
        /// entry from it.
        /// </summary>
        private ComboBox cblistdll;
        /// <summary>
        /// Drop-downs for parameters that have value choices; rebuilt on every generateParameter
        /// call.
        /// </summary>
        ArrayList cbParameter;
        /// <summary>
        /// Text boxes for parameters with no value choices; rebuilt alongside cbParameter.
        /// </summary>
        ArrayList tbParameter;
        /// <summary>
        /// One entry per child of the XML root; entry 0 supplies the parameters shown for every
        /// choice, and the rest fill the combo box.
        /// </summary>
        DLLClass[] listDLL;
        /// <summary>
        /// Flat list alternating parameter name and value, built by buttonStart_Click and read in
        /// pairs by TaoCommandLineParameter.
        /// </summary>
        ArrayList responseParameter;
        /// <summary>
        /// Index into listDLL of the chosen backend. It is -1 until a choice is made in the current
        /// combo box and never 0 after one, because entry 0 is not offered in the combo box.
        /// </summary>
        int selectedIndexDLL = -1;
        String namedebugserver = "debugserver.exe";
        /// <summary>
        /// Null until the first Call GDB click; each later click replaces it.
        /// </summary>
        Process processCallGDB;
        delegate void mydelegate();
        private event mydelegate myevent;
        /// <summary>
        /// Latest gdb line, written by the reader threads and printed by PrintOutPut on the form's
        /// thread.
        /// </summary>
        string outputData = "";

        public Form1()
        {
            InitializeComponent();
        }

        private void buttonGetListDLL_Click(object sender, EventArgs e)
        {
            // Order matters: the XML must be parsed into listDLL before the combo box is built
            // from it.
            String output = callDebugserver();
            getListParameter(output);
            generateComboboxDLL();

        }
        /// <summary>
        /// Chay Debugserver.exe de lay danh sach cac loai debug
        /// </summary>
        /// <returns> chuoi output </returns>
        private String callDebugserver()
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.FileName = namedebugserver;
            p.StartInfo.Arguments = " -list";
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            p.Start();
            // Reading to the end before WaitForExit keeps debugserver from blocking on a full
            // output pipe while this thread waits for it to exit.
            String output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
        /// <summary>
        /// doc file cac tham so => tra ve chuoi xml
        /// </summary>
        /// <returns>chuoi xml</returns>
        private String getXml()
        {

            StreamReader re = new StreamReader("parameter.xml");
            String input = re.ReadToEnd();
            return input;
        }
        /// <summary>
        /// Phan tich xml, danh sach cac loai debug, tham so
        /// </summary>
        /// <param name="xml"></param>
        private void getListParameter(String xml)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources referenced by the
            // XML.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode root = doc.DocumentElement;
            // Stays null when the root has no children, which makes generateComboboxDLL return
            // without touching the window.
            listDLL = null;
            if (root.HasChildNodes)
            {
                listDLL = new DLLClass[root.ChildNodes.Count];
                for (int i = 0; i < root.ChildNodes.Count; i++)
                {
                    XmlNode child = root.ChildNodes[i];
                    listDLL[i] = new DLLClass();
                    // A debugserver element gets parameters but keeps the empty name and
                    // description from the constructor; any other element name leaves both arrays
                    // null.
                    if (child.Name == "dll" || child.Name == "debugserver")
                    {
                        if (child.Name == "dll")
                        {
                            listDLL[i].NameDLL = child.Attributes["name"].Value;
                            listDLL[i].Description = child.Attributes["description"].Value;
                        }
                        // Arrays are sized by all child nodes, so slots line up with child
                        // positions and a child that isn't parameter or value leaves a null slot.
                        // Example: a parameter with three value children gets a three-element
                        // array and is shown as a drop-down, while one with no children gets an
                        // empty array and a text box.
                        listDLL[i].NameParameter = new String[child.ChildNodes.Count];
                        listDLL[i].ValueParameter = new String[child.ChildNodes.Count][];
                        for (int j = 0; j < child.ChildNodes.Count; j++)
                        {
                            XmlNode child_child = child.ChildNodes[j];
                            if (child_child.Name == "parameter")
                            {
                                listDLL[i].NameParameter[j] = child_child.Attributes["name"].Value;
                                listDLL[i].ValueParameter[j] = new String[child_child.ChildNodes.Count];
                                for (int k = 0; k < child_child.ChildNodes.Count; k++)
                                {
                                    if (child_child.ChildNodes[k].Name == "value")
                                    {
                                        listDLL[i].ValueParameter[j][k] = child_child.ChildNodes[k].InnerText;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
       /// <summary>
        /// Hien thi danh sach cac loai debug
       /// </summary>
        private void generateComboboxDLL()
        {
            if (listDLL == null)
                return;
            groupBox2.Controls.Clear();
            Label lblDLL = new Label();
            lblDLL.Text = "Chon loai Debug";
            lblDLL.Location = new System.Drawing.Point(20, 15);
            cblistdll = new System.Windows.Forms.ComboBox();
            // The new combo box has no selection yet, so no backend is chosen until one is picked.
            selectedIndexDLL = -1;
            cblistdll.DisplayMember = "Description";
            cblistdll.ValueMember = "NameDLL";
            // Starts at 1 so entry 0 is never offered; combo index n therefore maps to listDLL[n +
            // 1].
            for (int i = 1; i < listDLL.Length; i++)
                cblistdll.Items.Add(listDLL[i]);
            cblistdll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cblistdll.Location = new System.Drawing.Point(140, 15);
            cblistdll.SelectedIndexChanged += new System.EventHandler(cblistdll_SelectedIndexChanged);
            groupBox2.Controls.Add(lblDLL);
            groupBox2.Controls.Add(cblistdll);
        }
        /// <summary>
        /// Hien thi danh sach tham so cua loai debug vua chon
        /// </summary>
        private void generateParameter()
        {
            // Both -1 (nothing chosen) and 0 are rejected, since entry 0 is never a selectable
            // backend.
            if (selectedIndexDLL <= 0)
            {
                MessageBox.Show("Ban chua chon DLL");
                return;
            }

            int i;
            int bienLap = 0;
            int x = 20;
            int y = 20;
            int h = 30;
            int w = 120;
            tbParameter = new ArrayList();
            cbParameter = new ArrayList();
            groupBox1.Controls.Clear();
            // Two passes: first the parameters of listDLL[0], then those of the chosen entry. y is
            // not reset between passes, so the second set continues below the first.
            for (; bienLap < 2; bienLap++)
            {
                DLLClass temp = null;
                if (bienLap == 0)
                    temp = listDLL[0];
                if (bienLap == 1)
                    temp = listDLL[selectedIndexDLL];
                for (i = 0; i < temp.NameParameter.Length; i++)
                {
                    Label lbl = new Label();
                    lbl.Text = temp.NameParameter[i];
                    lbl.Location = new System.Drawing.Point(x, y);
                    groupBox1.Controls.Add(lbl);
                    // An empty value list means free text, so a text box is used; otherwise a
                    // drop-down limited to the listed values.
                    if (temp.ValueParameter[i].Length == 0)
                    {
                        TextBox tb = new TextBox();
                        // The name is the row index followed by the parameter name. Tag keeps the
                        // parameter name alone for buttonStart_Click.
                        tb.Name = i + "" + temp.NameParameter[i];
                        tb.Tag = temp.NameParameter[i];
                        tb.Location = new System.Drawing.Point(x + w, y);
                        tbParameter.Add(tb);
                        groupBox1.Controls.Add(tb);
                    }
                    else
                    {
                        ComboBox cb = new ComboBox();
                        cb.Name = i + "" + temp.NameParameter[i];
                        cb.Tag = temp.NameParameter[i];
                        for (int j = 0; j < temp.ValueParameter[i].Length; j++)
                        {
                            cb.Items.Add(temp.ValueParameter[i][j]);
                        }
                        cb.Location = new System.Drawing.Point(x + w, y);
                        cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        cbParameter.Add(cb);
                        groupBox1.Controls.Add(cb);

                    }
                    // Each row sits h pixels below the last, label at x and control at x + w.
                    // Example: the third row overall has y = 20 + 2 * 30 = 80 and its control at x
                    // = 140.
                    y += h;

                }
            }
        }
        private void cblistdll_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cblistdll.SelectedIndex > -1)
            {
                // Adds 1 because the combo box omits entry 0. Example: the first item (index 0)
                // selects listDLL[1].
                selectedIndexDLL = cblistdll.SelectedIndex + 1;
                generateParameter();
                // Start stays disabled until a backend has been picked and its controls built.
                buttonStart.Enabled = true;
            }

        }

        /// <summary>
        /// Reads responseParameter two items at a time, prefixing each name with a space and a dash
        /// and each value with a space.
        /// </summary>
        String TaoCommandLineParameter()
        {
            String temp = "";
            for (int i = 0; i < responseParameter.Count; i += 2)
            {
                temp += " -" + responseParameter[i].ToString();
                temp += " " + responseParameter[i + 1].ToString();
            }
            return temp;
        }
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (selectedIndexDLL <= 0)
            {
                MessageBox.Show("chua chon loai debug");
                return;
            }
            if (tbFileDebug.Text == "")
            {
                MessageBox.Show("Chua chon .elf file debug");
                return;
            }

            // DllName and elfPath always lead, both wrapped in double quotes so paths with spaces
            // stay one argument.
            responseParameter = new ArrayList();
            responseParameter.Add("DllName");
            String nameFile = ((DLLClass)cblistdll.SelectedItem).NameDLL;
            responseParameter.Add("\"" + nameFile + "\"");
            responseParameter.Add("elfPath");
            responseParameter.Add("\"" + tbFileDebug.Text + "\"");
            int i = 0;
            bool check = true;
            // Every empty field gets its own message and clears check, so all missing values are
            // reported before the method gives up.
            for (i = 0; i < tbParameter.Count; i++)
            {
                TextBox temp = (TextBox)tbParameter[i];
                String name = (String)temp.Tag;
                if (temp.Text == "")
                {
                    MessageBox.Show(name + " chua co.");
                    check = false;

                }
                else
                {
                    responseParameter.Add(name);
                    // Embedded double quotes are escaped with a backslash before the value is
                    // quoted; drop-down values below are added unquoted.
                    responseParameter.Add("\"" + temp.Text.Replace("\"", "\\\"") + "\"");
                }
            }
            for (i = 0; i < cbParameter.Count; i++)
            {
                ComboBox temp = (ComboBox)cbParameter[i];
                String name = (String)temp.Tag;
                if (temp.SelectedIndex == -1)
                {
                    MessageBox.Show(name + " chua co.");
                    check = false;
                }
                else
                {
                    responseParameter.Add(name);
                    responseParameter.Add((String)temp.SelectedItem);
                }

            }
            if (!check)
                return;
            // Example: with only the two fixed pairs for a.dll and x.elf, arg is  -start -DllName
            // "a.dll" -elfPath "x.elf".
            String arg = " -start" + TaoCommandLineParameter();
            Process p = new Process();
            p.StartInfo.CreateNoWindow = false;
            p.StartInfo.FileName = namedebugserver;
            p.StartInfo.Arguments = arg;
            // The process is started and left running; nothing waits for it or reads its output.
            p.Start();

        }

        private void buttonChonFileDebug_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            opf.RestoreDirectory = true;
            // Only .elf files are offered; a cancelled dialog leaves the previous path in place.
            opf.Filter = "File Elf (*.elf)|*.elf";
            if (opf.ShowDialog() == DialogResult.OK)
            {
                tbFileDebug.Text = opf.FileName;

            }
        }

        private void tbCommandline_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                String cmd = tbCommandline.Text;
                if (cmd != "" && !processCallGDB.HasExited)
                {
                    // This is reachable only after buttonCallGDB_Click, which creates
                    // processCallGDB and enables this box. A command typed after gdb has exited is
                    // dropped, since its input pipe is closed. AutoFlush sends each command to gdb
                    // at once.
                    StreamWriter input = processCallGDB.StandardInput;
                    input.AutoFlush = true;
                    input.WriteLine(cmd);
                }
                // Cleared on every Return, including when nothing was sent.
                tbCommandline.Text = "";

            }
        }

        private String readOutputSynchronus()
        {
            StreamReader output = processCallGDB.StandardOutput;
            String tmp = "";
            while (output.Peek() != '(' || tmp == "")
            {
                tmp += output.ReadLine() + "\n";
            }
            return tmp;

        }

        private void buttonCallGDB_Click(object sender, EventArgs e)
        {
            tbOutput.Text = "";
            // Any running gdb is killed first, so the console drives a single process, and the old
            // Process is disposed to release its handle and pipes.
            if (processCallGDB != null)
            {
                if (!processCallGDB.HasExited)
                    processCallGDB.Kill();
                processCallGDB.Dispose();
            }

            processCallGDB = new Process();

            processCallGDB.StartInfo.UseShellExecute = false;
            processCallGDB.StartInfo.RedirectStandardInput = true;
            processCallGDB.StartInfo.RedirectStandardOutput = true;
            processCallGDB.StartInfo.RedirectStandardError = true;
            processCallGDB.StartInfo.CreateNoWindow = true;
            // ARM_GDB names the gdb to run on this machine; the GNUARM path is the default.
            processCallGDB.StartInfo.FileName = Environment.GetEnvironmentVariable("ARM_GDB") ?? "C:\\Program Files\\GNUARM\\bin\\arm-elf-gdb.exe";
            // The .elf path is quoted so one containing spaces stays a single argument.
            processCallGDB.StartInfo.Arguments = "\"" + tbFileDebug.Text + "\"";
            processCallGDB.OutputDataReceived += new DataReceivedEventHandler(processCallGDB_OutputDataReceived);
            processCallGDB.ErrorDataReceived += new DataReceivedEventHandler(processCallGDB_ErrorDataReceived);
            // Removing before adding keeps exactly one PrintOutPut handler on myevent however many
            // times Call GDB is clicked.
            myevent -= new mydelegate(PrintOutPut);
            myevent += new mydelegate(PrintOutPut);
            processCallGDB.Start();
            // From here on, output and error lines arrive on worker threads through
            // processCallGDB_OutputDataReceived and processCallGDB_ErrorDataReceived.
            processCallGDB.BeginOutputReadLine();
            processCallGDB.BeginErrorReadLine();
            // The console opens only now, so tbCommandline_KeyUp always finds a started process.
            tbCommandline.Enabled = true;
           
      
        }

        void processCallGDB_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // At end of stream e.Data is null, so a bare line break is printed.
            outputData = e.Data+"\r\n";
            // Invoke runs PrintOutPut on the form's thread and waits, so the line is printed
            // before the next one overwrites outputData.
            Invoke(myevent);
        }
        void PrintOutPut()
        {
            // Assigning Text rewrites the whole box for each line; AppendText then moves the caret
            // to the end, scrolling to the newest output, and its space leads the next line.
            tbOutput.Text +=outputData;
            tbOutput.AppendText(" ");
        }
        

        void processCallGDB_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            
            outputData = e.Data + "\r\n";
            // Same path as the error handler, so standard output and standard error share
            // tbOutput.
            Invoke(myevent);
        }

    }
}
