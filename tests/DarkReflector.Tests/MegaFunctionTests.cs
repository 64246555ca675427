/*
 * Checks MegaFunction against this test assembly itself, read with Cecil. The two Sample overloads
 * give methods with known bodies, and the NoBody delegate gives an Invoke method with no IL body.
 * Tests draw into the controls of the shared main window. Helpers pick an overload by parameter
 * type name and select a tree node by key before listing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Mono.Cecil;
using Xunit;

namespace DarkReflector.Tests
{
    public class MegaFunctionTests
    {
        /// <summary>
        /// A delegate's Invoke is supplied by the runtime, so Cecil reports it without a body.
        /// </summary>
        private delegate void NoBody();

        private static int Sample(int Value)
        {
            return Value + 1;
        }

        private static int Sample(string Value)
        {
            // Reads Value.Length, so this body alone calls get_Length.
            return string.IsNullOrEmpty(Value) ? 0 : Value.Length * 2;
        }

        private readonly AssemblyDefinition Ass = AssemblyDefinition.ReadAssembly(typeof(MegaFunctionTests).Assembly.Location);
        private readonly Form1 Form = My.MyProject.Forms.Départ;

        private MethodDefinition Method(string Parameter)
        {
            // Parameter is the type's simple name, "Int32" or "String"; Single throws unless
            // exactly one overload matches.
            return Ass.MainModule.GetType(typeof(MegaFunctionTests).FullName).Methods.Single(M => M.Name == "Sample" && M.Parameters[0].ParameterType.Name == Parameter);
        }

        private void DoubleClick(string Key)
        {
            // Searches all levels for the node keyed by Key; Single fails if the key is absent or
            // repeated.
            Form.TreeView1.SelectedNode = Form.TreeView1.Nodes.Find(Key, true).Single();
            MegaFunction.ListInstructions(Ass, Form.ListView3, Form.TreeView1, Form.RichTextBox1);
        }

        [Fact]
        public void ViewAllListsTheAssemblyItsTypesAndTheirMethods()
        {
            MegaFunction.ViewAll(Ass, Form.TreeView1);
            // Calling twice checks that the tree is cleared first, leaving one root.
            MegaFunction.ViewAll(Ass, Form.TreeView1);

            TreeNode Root = Assert.Single(Form.TreeView1.Nodes.Cast<TreeNode>());
            Assert.Equal("DarkReflector.Tests", Root.Text);
            TreeNode Type = Root.Nodes[typeof(MegaFunctionTests).FullName];
            Assert.Contains("Sample(System.Int32)", Type.Nodes.Cast<TreeNode>().Select(N => N.Text));
            Assert.Contains("Sample(System.String)", Type.Nodes.Cast<TreeNode>().Select(N => N.Text));
            // Cecil writes nested type names with "/", so the delegate's node sits directly under
            // the root.
            Assert.NotNull(Root.Nodes[typeof(MegaFunctionTests).FullName + "/NoBody"]);
        }

        [Fact]
        public void ListInstructionsShowsTheChosenOverloadAndReplacesTheLastOne()
        {
            MegaFunction.ViewAll(Ass, Form.TreeView1);
            // The String overload comes first so the later Int32 listing must replace the text
            // that contained get_Length.
            foreach (MethodDefinition Shown in new[] { Method("String"), Method("Int32") })
            {
                DoubleClick(Shown.FullName);

                Assert.Equal(Shown.Body.Instructions.Count, Form.ListView3.Items.Count);
                for (int i = 0; i < Shown.Body.Instructions.Count; i++)
                {
                    Mono.Cecil.Cil.Instruction I = Shown.Body.Instructions[i];
                    string[] Row = Form.ListView3.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(S => S.Text).ToArray();
                    Assert.Equal(new[] { i.ToString(), I.OpCode.Name, Row[2], I.Offset.ToString() }, Row);
                    // Rebuilds Cecil's text as "IL_", a four-digit lowercase hex offset, the
                    // opcode and the operand, so the cut-out operand column is checked against the
                    // whole line.
                    Assert.Equal(I.ToString(), ("IL_" + I.Offset.ToString("x4") + ": " + I.OpCode.Name + " " + Row[2]).TrimEnd());
                    Assert.Contains(I.ToString(), Form.RichTextBox1.Text);
                }
            }
            Assert.DoesNotContain("get_Length", Form.RichTextBox1.Text);
        }

        [Fact]
        public void ListInstructionsIgnoresTypesAndEmptiesForAMethodWithNoBody()
        {
            MegaFunction.ViewAll(Ass, Form.TreeView1);
            DoubleClick(Method("Int32").FullName);
            int Rows = Form.ListView3.Items.Count;

            // A type node matches no method, so the earlier rows must stay.
            DoubleClick(typeof(MegaFunctionTests).FullName);
            Assert.Equal(Rows, Form.ListView3.Items.Count);

            DoubleClick(Ass.MainModule.GetType(typeof(MegaFunctionTests).FullName + "/NoBody").Methods.Single(M => M.Name == "Invoke").FullName);
            Assert.Empty(Form.ListView3.Items);
            Assert.Equal("", Form.RichTextBox1.Text);
        }
    }
}
