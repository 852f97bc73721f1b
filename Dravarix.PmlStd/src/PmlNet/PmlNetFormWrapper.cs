using Dravarix.PmlStd.Exceptions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravarix.PmlStd.PmlNet
{
    /// <summary>
    /// Provides the means by which a PML.NET-callable back-end for a PML FORM (Wrapper) may be implemented.
    /// </summary>
    [PmlNetCallable]
    public abstract class PmlNetFormWrapper
    {
        /// <summary>
        /// Stores a mapping from a wrapper class to its CURRENTLY OPENED Form object (if any).
        /// </summary>
        private static readonly Dictionary<Type, Form> Forms = new Dictionary<Type, Form>();

        /// <summary>
        /// The type of the WRAPPER class. Not the type the MainForm object.
        /// </summary>
        private readonly Type WrapperType;

        protected PmlNetFormWrapper()
        {
            WrapperType = GetType();
        }

        [PmlNetCallable]
        public void Show()
        {
            Dravarix.PmlStd.Exceptions.ExceptionHandling.WrapPmlException(() =>
            {
                Form authoritativeForm;
                // The form is created only when none is open for this wrapper type; later Show
                // calls bring the existing one forward.
                if (!Forms.TryGetValue(WrapperType, out authoritativeForm))
                {
                    authoritativeForm = CreateForm();
                    authoritativeForm.Owner = MainForm.Instance;
                    authoritativeForm.Icon = MainForm.Instance.Icon;
                    authoritativeForm.FormClosed += OnFormClosed;

                    Forms[WrapperType] = authoritativeForm;
                    // Subscribed only when the form is created, so there is one Exiting
                    // subscription per open form.
                    MainForm.Exiting += OnMainFormExiting;
                }

                authoritativeForm.Show();
                authoritativeForm.Focus();
            });
        }

        /// <summary>
        /// Detaches first so the handler runs at most once even though closing the form runs
        /// OnFormClosed as well.
        /// </summary>
        private void OnMainFormExiting(object sender, EventArgs e)
        {
            MainForm.Exiting -= OnMainFormExiting;

            Form?.Close();
        }

        protected abstract Form CreateForm();

        protected Form Form
        {
            get
            {
                Form form;
                if (Forms.TryGetValue(WrapperType, out form))
                {
                    return form;
                }
                return null;
            }
        }

        /// <summary>
        /// Called when the FORM (not the wrapper object but the actually displayed FORM itself) is closed.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            Form form;
            // Guards against a second FormClosed for a form already removed.
            if (!Forms.TryGetValue(WrapperType, out form))
            {
                return;
            }

            try
            {
                // The finally ensures a throwing override still lets the form be unregistered and
                // disposed.
                OnFormClosed();
            }
            finally
            {
                MainForm.Exiting -= OnMainFormExiting;

                Forms.Remove(WrapperType);
                // Removed from the map before disposal, so a later Show creates a new form.
                form.Dispose();
            }
        }

        protected virtual void OnFormClosed()
        {
        }
    }
}
