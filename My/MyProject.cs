/*
 * Starts the application by running the single main window, Form1, which MyForms creates on first
 * request and reuses afterwards.
 */
namespace My
{
    using DarkReflector;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    [StandardModule]
    internal sealed class MyProject
    {
        private static readonly MyForms m_MyForms = new MyForms();

        internal static MyForms Forms
        {
            [DebuggerHidden]
            get => 
                m_MyForms;
        }

        [STAThread]
        internal static void Main()
        {
            // Application.Run shows the form and returns when it closes.
            Application.Run(Forms.Départ);
        }

        internal sealed class MyForms
        {
            private Form1 m_Départ;

            public Form1 Départ
            {
                [DebuggerHidden]
                get
                {
                    // Lazy creation: the first access builds the Form1 and every later access
                    // returns that same instance.
                    if (this.m_Départ == null)
                    {
                        this.m_Départ = new Form1();
                    }
                    return this.m_Départ;
                }
            }
        }
    }
}
