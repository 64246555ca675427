/*
 * Lets the user pick an assembly file, reads it with Mono.Cecil into the Ass field, and hands it
 * with the tree view to MegaFunction.ViewAll. Double-clicking a tree node then passes the same
 * Ass, the list view, the tree and the rich text box to MegaFunction.ListInstructions. Ass is the
 * only state the two handlers share, so what the second shows depends on the last successful load.
 * Event handlers are attached inside property setters, so the assignments in InitializeComponent
 * are what wire the button and the tree.
 */
namespace DarkReflector
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Mono.Cecil;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using ReactorButton = Pumper_By_Garnenex.Button;
    using ReactorTheme = Pumper_By_Garnenex.Theme;

    /// <summary>
    /// Borderless themed window whose layout and event hookup are built entirely by
    /// InitializeComponent, which the constructor calls.
    /// </summary>
    [DesignerGenerated]
    public class Form1 : Form
    {
        /// <summary>
        /// Component container that Dispose releases only when it is non-null and disposing is
        /// true.
        /// </summary>
        private IContainer components;
        [AccessedThroughProperty("ColumnHeader10")]
        private ColumnHeader _ColumnHeader10;
        [AccessedThroughProperty("ColumnHeader11")]
        private ColumnHeader _ColumnHeader11;
        [AccessedThroughProperty("ColumnHeader8")]
        private ColumnHeader _ColumnHeader8;
        [AccessedThroughProperty("ColumnHeader9")]
        private ColumnHeader _ColumnHeader9;
        [AccessedThroughProperty("ListView3")]
        private ListView _ListView3;
        [AccessedThroughProperty("PictureBox1")]
        private PictureBox _PictureBox1;
        [AccessedThroughProperty("ReactorButton2")]
        private ReactorButton _ReactorButton2;
        [AccessedThroughProperty("ReactorGroupBox1")]
        private ReactorGroupBox _ReactorGroupBox1;
        [AccessedThroughProperty("ReactorTabControl1")]
        private ReactorTabControl _ReactorTabControl1;
        [AccessedThroughProperty("ReactorTheme1")]
        private ReactorTheme _ReactorTheme1;
        [AccessedThroughProperty("RichTextBox1")]
        private RichTextBox _RichTextBox1;
        [AccessedThroughProperty("TabPage1")]
        private TabPage _TabPage1;
        [AccessedThroughProperty("TabPage2")]
        private TabPage _TabPage2;
        [AccessedThroughProperty("TreeView1")]
        private TreeView _TreeView1;
        /// <summary>
        /// Assembly from the most recent successful ReadAssembly. It is null until a load succeeds,
        /// and a failed read leaves the previous value in place.
        /// </summary>
        private AssemblyDefinition Ass;

        [DebuggerNonUserCode]
        public Form1()
        {
            // Registers this instance in the shared weak-reference list before any control is
            // created.
            __ENCAddToList(this);
            this.InitializeComponent();
        }

        [DebuggerNonUserCode]
        private static void __ENCAddToList(object value)
        {
            // The list is static and shared by every Form1, so compaction and Add run under one
            // lock.
            lock (__ENCList)
            {
                // Compaction runs only when the list is full, so dead entries are dropped before
                // the list would otherwise grow.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    int index = 0;
                    // Live entries slide down over dead ones in order. Example: four entries with
                    // only slots 0 and 2 alive gives slot 0 kept, slot 2 copied to 1, and index
                    // ends at 2.
                    for (int i = 0; i < __ENCList.Count; i++)
                    {
                        if (__ENCList[i].IsAlive)
                        {
                            if (i != index)
                            {
                                __ENCList[index] = __ENCList[i];
                            }
                            index++;
                        }
                    }
                    // Drops everything past the last live entry. In the example, RemoveRange(2, 2)
                    // leaves two entries.
                    __ENCList.RemoveRange(index, __ENCList.Count - index);
                    // Trims capacity to the live count. If every entry was alive, Count still
                    // equals Capacity and the following Add grows the list as usual.
                    __ENCList.Capacity = __ENCList.Count;
                }
                // A weak reference lets a closed form be collected even though the list still
                // holds an entry for it.
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // The try/finally ensures base.Dispose runs even if disposing the container throws.
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Static list of weak references, one for each constructed Form1, pruned lazily by
        /// __ENCAddToList.
        /// </summary>
        private static List<WeakReference> __ENCList = new List<WeakReference>();

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.ReactorTheme1 = new ReactorTheme();
            this.ReactorTabControl1 = new ReactorTabControl();
            this.TabPage1 = new TabPage();
            this.PictureBox1 = new PictureBox();
            this.RichTextBox1 = new RichTextBox();
            this.TabPage2 = new TabPage();
            this.ListView3 = new ListView();
            this.ColumnHeader8 = new ColumnHeader();
            this.ColumnHeader9 = new ColumnHeader();
            this.ColumnHeader10 = new ColumnHeader();
            this.ColumnHeader11 = new ColumnHeader();
            this.ReactorButton2 = new ReactorButton();
            this.ReactorGroupBox1 = new ReactorGroupBox();
            this.TreeView1 = new TreeView();
            this.ReactorTheme1.SuspendLayout();
            this.ReactorTabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            ((ISupportInitialize) this.PictureBox1).BeginInit();
            this.TabPage2.SuspendLayout();
            this.ReactorGroupBox1.SuspendLayout();
            base.SuspendLayout();
            this.ReactorTheme1.Controls.AddRange(new Control[] { this.ReactorTabControl1, this.ReactorButton2, this.ReactorGroupBox1 });
            this.ReactorTheme1.Dock = DockStyle.Fill;
            this.ReactorTheme1.Font = new Font("Verdana", 6.75f);
            this.ReactorTheme1.Location = new Point(0, 0);
            this.ReactorTheme1.Name = "ReactorTheme1";
            this.ReactorTheme1.Size = new Size(826, 0x196);
            this.ReactorTheme1.TabIndex = 0;
            this.ReactorTheme1.Text = "DarkReflector IL By CyvaVia";
            this.ReactorTabControl1.Controls.AddRange(new Control[] { this.TabPage1, this.TabPage2 });
            this.ReactorTabControl1.Location = new Point(0xca, 0x23);
            this.ReactorTabControl1.Name = "ReactorTabControl1";
            this.ReactorTabControl1.SelectedIndex = 0;
            this.ReactorTabControl1.Size = new Size(0x264, 0x167);
            this.ReactorTabControl1.TabBorderColor = Color.White;
            this.ReactorTabControl1.TabIndex = 2;
            this.ReactorTabControl1.TabTextColor = Color.White;
            this.TabPage1.Controls.AddRange(new Control[] { this.PictureBox1, this.RichTextBox1 });
            this.TabPage1.ForeColor = Color.White;
            this.TabPage1.Location = new Point(4, 0x19);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Padding = new Padding(3);
            this.TabPage1.Size = new Size(0x25c, 0x152);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Code IL";
            this.TabPage1.BackColor = Color.FromArgb(0x20, 0x20, 0x20);
            this.PictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.PictureBox1.Dock = DockStyle.Fill;
            this.PictureBox1.Image = My.Resources.Resources._2012_05_30_202028;
            this.PictureBox1.Location = new Point(3, 3);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new Size(0x256, 0x148);
            this.PictureBox1.TabIndex = 4;
            this.PictureBox1.TabStop = false;
            this.RichTextBox1.BackColor = Color.FromArgb(0x22, 0x22, 0x22);
            this.RichTextBox1.BorderStyle = BorderStyle.None;
            this.RichTextBox1.Dock = DockStyle.Fill;
            this.RichTextBox1.ForeColor = Color.White;
            this.RichTextBox1.Location = new Point(3, 3);
            this.RichTextBox1.Name = "RichTextBox1";
            this.RichTextBox1.ReadOnly = true;
            this.RichTextBox1.Size = new Size(0x256, 0x148);
            this.RichTextBox1.TabIndex = 3;
            this.RichTextBox1.Text = "";
            this.TabPage2.Controls.AddRange(new Control[] { this.ListView3 });
            this.TabPage2.ForeColor = Color.White;
            this.TabPage2.Location = new Point(4, 0x19);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Padding = new Padding(3);
            this.TabPage2.Size = new Size(0x25c, 0x152);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Code";
            this.TabPage2.BackColor = Color.FromArgb(0x20, 0x20, 0x20);
            this.ListView3.Columns.AddRange(new ColumnHeader[] { this.ColumnHeader8, this.ColumnHeader9, this.ColumnHeader10, this.ColumnHeader11 });
            this.ListView3.BackColor = Color.FromArgb(0x22, 0x22, 0x22);
            this.ListView3.Dock = DockStyle.Fill;
            this.ListView3.ForeColor = Color.White;
            this.ListView3.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.ListView3.Location = new Point(3, 3);
            this.ListView3.Name = "ListView3";
            this.ListView3.Size = new Size(0x256, 0x148);
            this.ListView3.TabIndex = 12;
            this.ListView3.UseCompatibleStateImageBehavior = false;
            this.ListView3.View = View.Details;
            this.ColumnHeader8.Text = @"No\";
            this.ColumnHeader8.Width = 0x21;
            this.ColumnHeader9.Text = "Opcode";
            this.ColumnHeader9.Width = 0x3e;
            this.ColumnHeader10.Text = "Operand";
            this.ColumnHeader10.Width = 0x1b7;
            this.ColumnHeader11.Text = "Offset";
            this.ColumnHeader11.Width = 0x3b;
            this.ReactorButton2.BackColor = Color.FromArgb(0x26, 0x26, 0x26);
            this.ReactorButton2.Font = new Font("Verdana", 6.75f);
            this.ReactorButton2.Location = new Point(4, 5);
            this.ReactorButton2.Name = "ReactorButton2";
            this.ReactorButton2.Size = new Size(0x5c, 0x17);
            this.ReactorButton2.TabIndex = 5;
            this.ReactorButton2.Text = "Load Assembly";
            this.ReactorGroupBox1.Controls.AddRange(new Control[] { this.TreeView1 });
            this.ReactorGroupBox1.Location = new Point(8, 0x23);
            this.ReactorGroupBox1.Name = "ReactorGroupBox1";
            this.ReactorGroupBox1.Size = new Size(0xc1, 0x167);
            this.ReactorGroupBox1.TabIndex = 3;
            this.ReactorGroupBox1.Text = "List";
            this.ReactorGroupBox1.BackColor = Color.FromArgb(0x21, 0x21, 0x21);
            this.TreeView1.BackColor = Color.FromArgb(0x22, 0x22, 0x22);
            this.TreeView1.BorderStyle = BorderStyle.None;
            this.TreeView1.ForeColor = Color.White;
            this.TreeView1.LineColor = Color.White;
            this.TreeView1.Location = new Point(4, 0x1a);
            this.TreeView1.Name = "TreeView1";
            this.TreeView1.Size = new Size(0xba, 0x141);
            this.TreeView1.TabIndex = 4;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(0x33a, 0x196);
            base.Controls.Add(this.ReactorTheme1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DarkReflector";
            this.TransparencyKey = Color.Fuchsia;
            this.ReactorTheme1.ResumeLayout(false);
            this.ReactorTabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            ((ISupportInitialize) this.PictureBox1).EndInit();
            this.TabPage2.ResumeLayout(false);
            this.ReactorGroupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each control property has a setter marked Synchronized, which locks on the form instance
        /// while the field is replaced.
        /// </summary>
        internal virtual ReactorTheme ReactorTheme1
        {
            [DebuggerNonUserCode]
            get => 
                this._ReactorTheme1;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ReactorTheme1 = value;
        }

        internal virtual ReactorTabControl ReactorTabControl1
        {
            [DebuggerNonUserCode]
            get => 
                this._ReactorTabControl1;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ReactorTabControl1 = value;
        }

        internal virtual TabPage TabPage1
        {
            [DebuggerNonUserCode]
            get => 
                this._TabPage1;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._TabPage1 = value;
        }

        internal virtual ReactorGroupBox ReactorGroupBox1
        {
            [DebuggerNonUserCode]
            get => 
                this._ReactorGroupBox1;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ReactorGroupBox1 = value;
        }

        internal virtual TabPage TabPage2
        {
            [DebuggerNonUserCode]
            get => 
                this._TabPage2;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._TabPage2 = value;
        }

        internal virtual RichTextBox RichTextBox1
        {
            [DebuggerNonUserCode]
            get => 
                this._RichTextBox1;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._RichTextBox1 = value;
        }

        internal virtual TreeView TreeView1
        {
            [DebuggerNonUserCode]
            get => 
                this._TreeView1;
            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate each time still unsubscribes correctly, because delegates
                // compare equal by target and method.
                TreeNodeMouseClickEventHandler handler = new TreeNodeMouseClickEventHandler(this.TreeView1_NodeMouseDoubleClick);
                if (this._TreeView1 != null)
                {
                    // Detaching from the outgoing tree first stops a replaced control from still
                    // raising double-clicks into this form.
                    this._TreeView1.NodeMouseDoubleClick -= handler;
                }
                this._TreeView1 = value;
                if (this._TreeView1 != null)
                {
                    // Only a non-null tree gets the handler, so assigning null simply disconnects
                    // it.
                    this._TreeView1.NodeMouseDoubleClick += handler;
                }
            }
        }

        internal virtual ReactorButton ReactorButton2
        {
            [DebuggerNonUserCode]
            get => 
                this._ReactorButton2;
            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap pattern as TreeView1: unhook the old button's Click, store the new
                // one, then hook it if it is non-null.
                EventHandler handler = new EventHandler(this.ReactorButton2_Click);
                if (this._ReactorButton2 != null)
                {
                    this._ReactorButton2.Click -= handler;
                }
                this._ReactorButton2 = value;
                if (this._ReactorButton2 != null)
                {
                    this._ReactorButton2.Click += handler;
                }
            }
        }

        internal virtual ListView ListView3
        {
            [DebuggerNonUserCode]
            get => 
                this._ListView3;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ListView3 = value;
        }

        internal virtual ColumnHeader ColumnHeader8
        {
            [DebuggerNonUserCode]
            get => 
                this._ColumnHeader8;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ColumnHeader8 = value;
        }

        internal virtual ColumnHeader ColumnHeader9
        {
            [DebuggerNonUserCode]
            get => 
                this._ColumnHeader9;
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set => 
                this._ColumnHeader9 = value;
        }

        internal virtual ColumnHeader ColumnHeader10
        {
            [DebuggerNonUserCode]
            get => 
                this._ColumnHeader10;
            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.Synchronized)]
            set => 
                this._ColumnHeader10 = value;
        }

        internal virtual ColumnHeader ColumnHeader11
        {
            [DebuggerNonUserCode]
            get => 
                this._ColumnHeader11;
            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.Synchronized)]
            set => 
                this._ColumnHeader11 = value;
        }

        internal virtual PictureBox PictureBox1
        {
            [DebuggerNonUserCode]
            get => 
                this._PictureBox1;
            [DebuggerNonUserCode, MethodImpl(MethodImplOptions.Synchronized)]
            set => 
                this._PictureBox1 = value;
        }

        private void ReactorButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog has no filter, so any file can be chosen. Non-assemblies are rejected
                // by ReadAssembly further on.
                OpenFileDialog dialog = new OpenFileDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // ReadAssembly throws for files it cannot parse, and the outer catch turns
                    // that into the "not .Net" message.
                    this.Ass = AssemblyDefinition.ReadAssembly(dialog.FileName);
                    try
                    {
                        // The inner try keeps ViewAll failures apart, so the user sees ViewAll's
                        // own exception text instead of the load-failure message.
                        MegaFunction.ViewAll(this.Ass, this.TreeView1);
                        // PictureBox1 sits in front of RichTextBox1 because it is added first to
                        // TabPage1 and both fill the page. Removing it once the tree is populated
                        // exposes the text box.
                        this.PictureBox1.Hide();
                        this.PictureBox1.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // SetProjectError and ClearProjectError bracket the message box so the VB
                        // Err state holds this exception only while it is being reported.
                        ProjectData.SetProjectError(ex);
                        Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Error.");
                        ProjectData.ClearProjectError();
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Covers failures from the dialog and from ReadAssembly with one fixed message, so
                // the underlying exception text is not shown.
                Interaction.MsgBox("File could not be loaded or is not an application compiled under .Net.", MsgBoxStyle.Critical, "Error.");
                ProjectData.ClearProjectError();
            }
        }

        private void TreeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // ListView3 is TabPage2's only child, so this changes z-order there but does not
            // switch the selected tab.
            this.ListView3.BringToFront();
            // Ass is passed as it stands, and it is null if no load has succeeded yet.
            MegaFunction.ListInstructions(this.Ass, this.ListView3, this.TreeView1, this.RichTextBox1);
        }
    }
}
