/*
 * Watches for modal forms opened during a test and answers them, so that code showing a dialog
 * does not block the test. A 50 ms Windows Forms timer ticks on the UI thread, and it also ticks
 * inside the message loop of an open dialog. Forms open when the watcher is made are remembered
 * and never touched. Each newly seen visible modal form is recorded once in Texts and then passed
 * to the answer callback. If there is no callback, or it returns false, the watcher clicks the
 * form's first button, or closes the form if it has no button. A watcher must exist before the
 * call that opens the dialog and be disposed after it, so that an exception caught in a callback
 * is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sujitaro.Tests
{
    /// <summary>
    /// テスト中に開いたメッセージボックスやダイアログを記録し、応答して閉じる（モーダルのまま待たせない）
    /// </summary>
    public class DialogWatcher : IDisposable
    {
        private readonly Timer timer;
        /// <summary>
        /// Forms already seen, so each dialog is handled once even if it stays open across later
        /// ticks.
        /// </summary>
        private readonly HashSet<Form> known;
        private readonly Func<Form, bool> answer;
        /// <summary>応答中に起きた最初の例外（Disposeで投げなおす）</summary>
        private Exception failure;

        /// <summary>開いたダイアログのタイトルと文字（閉じた順）</summary>
        public List<string> Texts { get; } = new List<string>();

        /// <param name="answer">ダイアログを受け取り、操作して閉じたらtrueを返す。nullなら最初のボタンを押す</param>
        public DialogWatcher(Func<Form, bool> answer = null)
        {
            this.answer = answer;
            known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer = new Timer { Interval = 50 };
            timer.Tick += OnTick;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // A copy is iterated because answering a form closes it and changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (known.Contains(form) || !form.Visible || !form.Modal)
                {
                    continue;
                }
                known.Add(form);
                Texts.Add(form.Text + ": " + GetMessage(form));
                if (answer == null || !answer(form))
                {
                    // "First" follows AllControls' depth-first order, not the button's label.
                    Button button = AllControls(form).OfType<Button>().FirstOrDefault();
                    if (button != null)
                    {
                        button.PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
            }
        }

        /// <summary>
        /// メッセージボックスの本文（Monoは本文を描画するのでフィールドから読む）、それ以外は部品の文字
        /// </summary>
        private static string GetMessage(Form form)
        {
            // Mono's message box keeps its body in the private field msgbox_text. When the field
            // is absent, the text of every control is joined instead.
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (field != null)
            {
                return (string)field.GetValue(form);
            }
            return string.Join(" ", AllControls(form).Select(c => c.Text));
        }

        /// <summary>
        /// 名前で部品を探す
        /// </summary>
        public static T Find<T>(Control parent, string sName) where T : Control
        {
            // First throws if no control of that type has the name.
            return AllControls(parent).OfType<T>().First(control => control.Name == sName);
        }

        /// <summary>
        /// 開いたダイアログごとに、表示されたあとで操作する（操作が例外で終わればダイアログを閉じ、Disposeでその例外を投げる）
        /// </summary>
        public static DialogWatcher Answering(Action<Form> action)
        {
            // The lambda captures watcher to store failures. It only runs from a tick, which comes
            // after the assignment.
            DialogWatcher watcher = null;
            watcher = new DialogWatcher(dialog =>
            {
                // BeginInvoke lets the dialog finish showing before the action touches it.
                // Returning true stops OnTick from clicking a button.
                dialog.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        action(dialog);
                    }
                    catch (Exception e)
                    {
                        // Only the first exception is kept. Closing the dialog ends its modal loop
                        // so the opening call returns.
                        watcher.failure = watcher.failure ?? e;
                        dialog.Close();
                    }
                }));
                return true;
            });
            return watcher;
        }

        /// <summary>
        /// 開いたダイアログ（確認のメッセージボックスなど）に、指定した結果で答える
        /// </summary>
        public static DialogWatcher Answering(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns that value.
            return new DialogWatcher(dialog => { dialog.DialogResult = result; return true; });
        }

        /// <summary>
        /// 名前でボタンを探して押す
        /// </summary>
        public static void Click(Form dialog, string sButtonName)
        {
            Find<Button>(dialog, sButtonName).PerformClick();
        }

        /// <summary>
        /// 表の行ごとのセルの文字
        /// </summary>
        public static string[][] Rows(DataGridView view)
        {
            return view.Rows.Cast<DataGridViewRow>().Select(row => row.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray();
        }

        /// <summary>
        /// Walks the control tree depth-first, yielding each parent before its children.
        /// </summary>
        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control))
                {
                    yield return child;
                }
            }
        }

        public void Dispose()
        {
            // The timer stops before any rethrow, so no later tick can answer another dialog.
            timer.Stop();
            timer.Dispose();
            if (failure != null)
            {
                throw failure;
            }
        }
    }
}
