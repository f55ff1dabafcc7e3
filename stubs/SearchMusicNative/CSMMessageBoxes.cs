// Stand-in (stubs/SearchMusicNative): the host's dialogs. A dialog answers what a test or the example
// scripted for it, and is dismissed (AMR_None) otherwise. Every shown dialog is recorded by name.
using System.Collections.Generic;
using AmazonPurchase;

/// <summary>
/// The store dialogs of the host.
/// </summary>
public static class CSMMessageBoxes
{
    private static readonly object s_lock = new object();
    private static readonly Dictionary<string, Queue<AmazonMessageBoxResult>> s_answers = new Dictionary<string, Queue<AmazonMessageBoxResult>>();
    private static readonly List<string> s_shown = new List<string>();

    /// <summary>
    /// The next time the named dialog is shown, it answers this.
    /// </summary>
    public static void Script(string dialog, AmazonMessageBoxResult answer)
    {
        lock (s_lock)
        {
            Queue<AmazonMessageBoxResult> answers;
            if (!s_answers.TryGetValue(dialog, out answers))
            {
                answers = new Queue<AmazonMessageBoxResult>();
                s_answers.Add(dialog, answers);
            }
            answers.Enqueue(answer);
        }
    }

    /// <summary>
    /// The names of the dialogs shown so far, in order.
    /// </summary>
    public static IList<string> Shown
    {
        get { lock (s_lock) { return new List<string>(s_shown); } }
    }

    /// <summary>
    /// Forgets the shown dialogs and the answers not used.
    /// </summary>
    public static void Clear()
    {
        lock (s_lock)
        {
            s_shown.Clear();
            s_answers.Clear();
        }
    }

    /// <summary>
    /// Shows the named dialog and returns the user's answer.
    /// </summary>
    public static AmazonMessageBoxResult Show(string dialog)
    {
        lock (s_lock)
        {
            s_shown.Add(dialog);
            Queue<AmazonMessageBoxResult> answers;
            if (s_answers.TryGetValue(dialog, out answers) && answers.Count > 0)
            {
                return answers.Dequeue();
            }
            return AmazonMessageBoxResult.AMR_None;
        }
    }
}
