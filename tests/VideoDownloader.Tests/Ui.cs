using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoDownloader.Tests
{
    /// <summary>
    /// Runs the forms' own event wiring from a test: raises control events, pumps the message loop
    /// and answers the message boxes the code shows, keeping their texts.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public readonly List<string> Messages = new List<string>();
        private readonly List<Exception> errors = new List<Exception>();
        /// <summary>Called on each tick with every open form that is not a message box.</summary>
        public Action<Form> OnForm = form => { };

        public Ui()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Application.ThreadException += OnThreadException;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)Get<object>(form, "msgbox_text"));
                        form.Close();
                    }
                    else
                        OnForm(form);
                }
            };
            timer.Start();
        }

        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a protected On... method, so the handlers the form attached run.</summary>
        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, All, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            errors.Add(e.Exception);
        }

        /// <summary>Runs the message loop until the condition holds; an exception in a handler fails.</summary>
        public void Pump(Func<bool> until, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                Assert.Empty(errors);
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Application.ThreadException -= OnThreadException;
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                form.Dispose();
        }
    }
}
