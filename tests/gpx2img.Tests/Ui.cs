using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program's windows as a user would: a shown main window, a copy of a test file,
/// the controls by their names, and answers to the message boxes it asks.
/// </summary>
internal static class Ui
{
    public static MainForm StartMainForm()
    {
        MainForm form = new MainForm();
        form.Show();
        // Lets Load and Shown handlers run before tests read controls.
        Application.DoEvents();
        return form;
    }

    public static string CopyOfData(string name)
    {
        // A fresh folder per call keeps changes away from the shared data and from other tests.
        string folder = Path.Combine(Path.GetTempPath(), "gpx2img-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string copy = Path.Combine(folder, name);
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name), copy);
        return copy;
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    public static object Call(object owner, string method, params object[] arguments)
    {
        foreach (MethodInfo candidate in owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        {
            // The first method with this name and argument count wins; parameter types are not
            // compared.
            if (candidate.Name == method && candidate.GetParameters().Length == arguments.Length)
            {
                return candidate.Invoke(owner, arguments);
            }
        }
        throw new MissingMethodException(owner.GetType().Name, method);
    }

    /// <summary>
    /// Runs the action and answers the first modal window it opens; returns that window's caption (null if none).
    /// </summary>
    public static string Answer(DialogResult answer, Action action)
    {
        string caption = null;
        using (Timer timer = new Timer { Interval = 100 })
        {
            // Ticks reach this thread only while the modal window's message loop runs, so the
            // handler can close that window.
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Modal && caption == null)
                    {
                        caption = open.Text;
                        // On a modal form, this closes it and makes ShowDialog return the answer.
                        open.DialogResult = answer;
                        // Later dialogs from the same action stay unanswered.
                        timer.Stop();
                        return;
                    }
                }
            };
            timer.Start();
            action();
        }
        return caption;
    }
}
