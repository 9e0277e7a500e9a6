using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Client.BusinessCard.Tests {
    /// <summary>
    /// Answers, in turn, the message boxes that open while it lives, from a timer on the test's own thread
    /// (its ticks run inside the box's modal loop). A box beyond the answers given is cancelled and counted.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable {
        private readonly Queue<DialogResult> m_answers;
        private readonly Timer m_timer = new Timer { Interval = 50 };
        private Form m_answered;

        public MessageBoxes(params DialogResult[] answers) {
            this.m_answers = new Queue<DialogResult>(answers);
            this.m_timer.Tick += this.OnTick;
            this.m_timer.Start();
        }

        public int Shown { get; private set; }

        private void OnTick(object sender, EventArgs e) {
            foreach(Form form in Application.OpenForms) {
                if(form.Modal && form != this.m_answered) {
                    this.m_answered = form;
                    this.Shown++;
                    form.DialogResult = this.m_answers.Count > 0 ? this.m_answers.Dequeue() : DialogResult.Cancel;
                    break;
                }
            }
        }

        public void Dispose() {
            this.m_timer.Dispose();
        }
    }
}
