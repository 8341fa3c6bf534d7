using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActHost;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ActMailmerge.Tests
{
    /// <summary>
    /// Answers, in order, the modal windows that open on this thread while it lives, and keeps
    /// the text of every message box.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly Dictionary<Form, Action<Form>> _held = new Dictionary<Form, Action<Form>>();
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private Form _newest;
        private readonly Timer _timer = new Timer { Interval = 200 };

        public Dialogs(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += (s, e) => Answer();
            _timer.Start();
        }

        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// The first failure of an answer; the window it answered was closed.
        /// </summary>
        public Exception Error { get; private set; }
        public int Unanswered => _answers.Count;

        /// <summary>
        /// Answers the newest modal window once it has stayed the newest for a tick, so a window
        /// that opens another as it is shown is answered after that one.
        /// </summary>
        private void Answer()
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (form != _newest || form == null || _seen.Contains(form))
            {
                _newest = form;
                return;
            }
            _seen.Add(form);
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(form));
            }
            // Answered from a posted message, not within the tick: a window the answer opens is
            // then answered by a later tick.
            if (!_held.TryGetValue(form, out Action<Form> answer))
            {
                answer = _answers.Count > 0 ? _answers.Dequeue() : f => f.Close();
            }
            form.BeginInvoke((Action)(() =>
            {
                try
                {
                    answer(form);
                }
                catch (NotReadyException)
                {
                    _seen.Remove(form);
                    _held[form] = answer;
                }
                catch (Exception ex)
                {
                    Error = Error ?? ex;
                    form.Close();
                }
            }));
        }

        /// <summary>
        /// An answer that waits, as the window's answer, until the condition holds.
        /// </summary>
        public static Action<Form> When(Func<bool> ready, Action<Form> answer)
        {
            return form =>
            {
                if (!ready())
                {
                    throw new NotReadyException();
                }
                answer(form);
            };
        }

        private class NotReadyException : Exception
        {
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return All<T>(parent).Single(c => c.Name == name);
        }

        public static Action<Control> Click(string buttonText)
        {
            return form => All<Button>(form).First(b => b.Text == buttonText).PerformClick();
        }

        /// <summary>
        /// Types the path into a file dialog and presses its Save or Open button.
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            return form =>
            {
                All<ComboBox>(form).Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                All<Button>(form).First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            };
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    /// <summary>
    /// The host stand-in started on a test database, with the add-in loaded and logged on.
    /// </summary>
    internal sealed class HostSession : IDisposable
    {
        public static readonly string StubsBin = Path.GetFullPath(Path.Combine(new Uri(typeof(HostSession).Assembly.CodeBase).LocalPath, "../../../../../../stubs/bin"));

        public HostSession()
        {
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(StubsBin))
            {
                Environment.SetEnvironmentVariable("PATH", StubsBin + ":" + Environment.GetEnvironmentVariable("PATH"));
            }
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", Path.Combine(Db.Folder, "opened.txt"));
            Host = new HostForm(Db.DatabaseFile);
            Host.Show();
            Application.DoEvents();
        }

        public TestDatabase Db { get; } = new TestDatabase();
        public HostForm Host { get; }

        /// <summary>
        /// What the add-in handed to xdg-open, a line each.
        /// </summary>
        public string[] Opened => File.Exists(Path.Combine(Db.Folder, "opened.txt")) ? File.ReadAllLines(Path.Combine(Db.Folder, "opened.txt")) : new string[0];

        public ToolStripMenuItem MenuItem(string urnTail)
        {
            return Items(Host.MenuBar.Items).FirstOrDefault(i => i.Name == HostForm.WriteMenu + "/" + urnTail);
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem inner in Items(item.DropDownItems))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Clicks the Write menu entry, answering the windows it opens.
        /// </summary>
        public Dialogs Click(string urnTail, params Action<Form>[] answers)
        {
            using (var dialogs = new Dialogs(answers))
            {
                MenuItem(urnTail).PerformClick();
                if (dialogs.Error != null)
                {
                    throw new Exception("A window's answer failed", dialogs.Error);
                }
                return dialogs;
            }
        }

        /// <summary>
        /// Waits, pumping messages, until the condition holds or ten seconds pass.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.Elapsed.TotalSeconds < 10)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }
}
