using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Talrafen.Tests
{
    /// <summary>
    /// Closes the modal dialogs (message boxes) the program opens while a test runs, as a user who
    /// answers them would, and records their text.
    /// </summary>
    public sealed class dialogs : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly DialogResult answer;
        public readonly List<string> Texts = new List<string>();

        public dialogs(DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            timer.Interval = 100;
            timer.Tick += (sender, e) => closeModalDialogs();
            timer.Start();
        }

        private void closeModalDialogs()
        {
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                open.Add(form);
            }
            foreach (Form form in open)
            {
                if (form.Modal)
                {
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
                    form.DialogResult = answer;
                }
            }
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
            List<Form> open = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                open.Add(form);
            }
            foreach (Form form in open)
            {
                form.Dispose();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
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
    }
}
