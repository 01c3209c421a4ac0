using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Talrafen.Tests
{
    /// <summary>
    /// Answers the modal dialogs the program opens while a test runs, as a user would: a message box
    /// with the given answer (its text is recorded), a file dialog with the next file name typed in
    /// and accepted. Also opens the program's windows the way a user reaches them.
    /// </summary>
    public sealed class dialogs : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        public DialogResult Answer;
        private readonly Queue<string> fileNames;
        public readonly List<string> Texts = new List<string>();

        public dialogs(DialogResult answer = DialogResult.OK, params string[] fileNames)
        {
            Answer = answer;
            this.fileNames = new Queue<string>(fileNames);
            timer.Interval = 100;
            timer.Tick += (sender, e) => answerModalDialogs();
            timer.Start();
        }

        public static List<Form> openForms()
        {
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                open.Add(form);
            }
            return open;
        }

        private void answerModalDialogs()
        {
            foreach (Form form in openForms())
            {
                if (form.Modal)
                {
                    ComboBox name = find<ComboBox>(form, c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
                    Button accept = find<Button>(form, b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save");
                    if (name != null && accept != null && fileNames.Count > 0)
                    {
                        // Clicked from the message loop, not from this tick, so that a message box the
                        // file dialog opens is answered too.
                        name.Text = fileNames.Dequeue();
                        form.BeginInvoke(new Action(accept.PerformClick));
                        continue;
                    }
                    string text = form.Text;
                    foreach (Control control in form.Controls)
                    {
                        text += " " + control.Text;
                    }
                    // Mono's message box keeps its message in a private field rather than a control.
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (message != null)
                    {
                        text += " " + message.GetValue(form);
                    }
                    Texts.Add(text);
                    form.DialogResult = Answer;
                }
            }
        }

        private static T find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = (control as T) != null && match((T)control) ? (T)control : find(control, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            closeAllWindows();
        }

        /// <summary>
        /// Disposes every window still open and finalizes what the test left, while the display is
        /// still there: Mono's window finalizers fail once the X connection is gone.
        /// </summary>
        public static void closeAllWindows()
        {
            foreach (Form form in openForms())
            {
                form.Dispose();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// The main window set to the unit on COMn (manual port, address 250) and, unless told
        /// otherwise, connected by its own Connect button (with the advanced communication panel
        /// off, Connect finds the port by the unit's USB name itself).
        /// </summary>
        public static mainForm mainWindow(int comPortNumber, bool connect = true)
        {
            mainForm form = new mainForm();
            form.Show();
            member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
            member<NumericUpDown>(form, "comPortEdit").Value = comPortNumber;
            member<NumericUpDown>(form, "modbusAddressEdit").Value = 250;
            if (connect)
            {
                click(form, "connectBtn");
            }
            return form;
        }

        /// <summary>
        /// A window's Device Settings, opened by its own tool-strip button.
        /// </summary>
        public static T settingsWindow<T>(Form owner) where T : Form
        {
            click(owner, "settingsToolStripButton");
            return (T)openForms().Find(form => form is T);
        }

        /// <summary>
        /// The memory-module window opened from the main window, connected by its own Connect button
        /// to the recorder on COMn.
        /// </summary>
        public static memoryModuleForm recorderWindow(int comPortNumber, mainForm form = null)
        {
            form = form ?? mainWindow(comPortNumber, false);
            click(form, "memoryModuleToolStripButton");
            memoryModuleForm window = form.myMemoryModuleForm;
            member<RadioButton>(window, "manualComPortRadioButton").Checked = true;
            member<NumericUpDown>(window, "comPortEdit").Value = comPortNumber;
            click(window, "connectBtn");
            return window;
        }

        /// <summary>
        /// Picks a device node in the Firmware update window and presses Bootload; the warning and
        /// the file dialog are answered by the dialogs in use.
        /// </summary>
        public static void bootload(mainForm form, string deviceNode)
        {
            click(form, "bootloaderToolStripMenuItem");
            bootloaderForm window = member<bootloaderForm>(form, "myBootloaderForm");
            TreeView devices = member<TreeView>(window, "bootloadDevicesTreeView");
            devices.SelectedNode = devices.Nodes.Find(deviceNode, true)[0];
            click(window, "bootloadBtn");
        }

        /// <summary>
        /// Lets the program's timers and the callbacks they send to the window run for a while.
        /// </summary>
        public static void wait(double seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A private member of a form, the way its own handlers reach it.
        /// </summary>
        public static T member<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
                type = type.BaseType;
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Calls a private method of a form, e.g. the handler a control is wired to.
        /// </summary>
        public static object call(object owner, string name, params object[] arguments)
        {
            MethodInfo method = owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return method.Invoke(owner, arguments);
        }

        /// <summary>
        /// Runs the Click handler of a form's control, as a click on it does.
        /// </summary>
        public static void click(object owner, string control)
        {
            call(owner, control + "_Click", owner, EventArgs.Empty);
        }

        /// <summary>
        /// A new folder in the temporary folder, which tests/run makes for the run and removes after it.
        /// </summary>
        public static string temporaryFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talrafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// One Intel-HEX line with its checksum.
        /// </summary>
        public static string hexLine(int address, byte type, params byte[] data)
        {
            string line = ":" + data.Length.ToString("X2") + address.ToString("X4") + type.ToString("X2");
            int sum = data.Length + (address >> 8) + (address & 0xFF) + type;
            foreach (byte b in data)
            {
                line += b.ToString("X2");
                sum += b;
            }
            return line + ((-sum) & 0xFF).ToString("X2");
        }
    }
}
