using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share the session's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Loi
{
    /// <summary>
    /// Runs b_lam, closes every message box it shows and returns each as "caption: text"
    /// (Mono's message box keeps its text in msgbox_text).
    /// </summary>
    public static List<string> Fs_BAT(Action b_lam)
    {
        var b_kq = new List<string>();
        var b_tg = new Timer { Interval = 50 };
        b_tg.Tick += (s, e) =>
        {
            foreach (Form b_f in Application.OpenForms.Cast<Form>().ToList())
            {
                var b_nd = b_f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                b_kq.Add(b_f.Text + ": " + b_nd?.GetValue(b_f));
                b_f.Close();
            }
        };
        b_tg.Start();
        try { b_lam(); }
        finally { b_tg.Stop(); b_tg.Dispose(); }
        return b_kq;
    }
}
