using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace JaltaVik.Tests
{
    /// <summary>What several test classes use: hex bytes, private fields, controls, the message loop, modal windows.</summary>
    static class Ui
    {
        public static byte[] Hex(string text)
        {
            return text.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>The first control of the type (and name, if given) below parent, editors included.</summary>
        public static T Find<T>(Control parent, string name = null) where T : Control
        {
            return All(parent).OfType<T>().First(c => name == null || c.Name == name);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Runs the message loop until done holds (10 s at most).</summary>
        public static void Pump(Func<bool> done, int timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>Runs act on the next modal window (dialog or message box) once it shows.</summary>
        public static void OnNextDialog(Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }
    }
}
