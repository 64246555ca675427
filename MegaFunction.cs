/*
 * Browses a loaded assembly in WinForms controls: ViewAll fills a tree with the assembly, each of
 * its types (nested ones included) and their methods, and ListInstructions shows the IL of
 * whichever method node is selected. Tree nodes are keyed by full names, and ListInstructions
 * relies on those keys to find the method again. It fills a list with one row per instruction and
 * a text box with the full listing. Both start by clearing their target with the Clean helpers.
 */
namespace DarkReflector {
   using Microsoft.VisualBasic.CompilerServices;
   using Mono.Cecil;
   using Mono.Cecil.Cil;
   using Mono.Cecil.Rocks;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Text;
   using System.Windows.Forms;

   [StandardModule]
   internal sealed class MegaFunction
      {
         private static Mono.Cecil.AssemblyDefinition Ass;

         /// <summary>
         /// Removes nodes from the last index down, so each RemoveAt leaves the indexes still to be
         /// visited unchanged.
         /// </summary>
         public static void CleanTreeView(TreeView TV)
         {
            for (int i = TV.Nodes.Count - 1; i >= 0; i--)
            {
               TV.Nodes.RemoveAt(i);
            }
         }

         public static void CleanListView(ListView LV)
         {
            // Copies the items into an ArrayList first, because removing from LV.Items while
            // enumerating it directly would change the collection under the loop.
            foreach (ListViewItem LVI in new System.Collections.ArrayList(LV.Items))
            {
               LV.Items.Remove(LVI);
            }
         }

         public static void ViewAll(AssemblyDefinition Ass, TreeView TV)
         {
            // Clearing first means repeated calls leave one assembly root rather than stacking
            // copies.
            CleanTreeView(TV);
            TreeNode AssNode = TV.Nodes.Add(Ass.FullName, Ass.Name.Name);
            foreach (TypeDefinition Type in Ass.Modules.SelectMany(M => M.GetAllTypes()))
            {
               TreeNode TypeNode = AssNode.Nodes.Add(Type.FullName, Type.FullName);
               foreach (MethodDefinition Method in Type.Methods)
               {
                  // Method nodes are keyed by the full name but shown without the return type and
                  // declaring type, e.g. "System.Int32
                  // DarkReflector.Tests.MegaFunctionTests::Sample(System.Int32)" is shown as
                  // "Sample(System.Int32)".
                  TypeNode.Nodes.Add(Method.FullName, Method.FullName.Substring(Method.FullName.IndexOf("::") + 2));
               }
            }
         }

         public static void ListInstructions(AssemblyDefinition Ass, ListView LV, TreeView TV, RichTextBox RTB)
         {
            if (TV.SelectedNode == null)
            {
               return;
            }
            // Matches the selected node's key against method full names, so an assembly or type
            // node finds nothing and the method returns before clearing anything.
            MethodDefinition Method = Ass.Modules.SelectMany(M => M.GetAllTypes()).SelectMany(T => T.Methods).FirstOrDefault(M => M.FullName == TV.SelectedNode.Name);
            if (Method == null)
            {
               return;
            }
            CleanListView(LV);
            StringBuilder Code = new StringBuilder();
            // A method with no body still clears the list and leaves the text box empty.
            if (Method.HasBody)
            {
               for (int i = 0; i < Method.Body.Instructions.Count; i++)
               {
                  Instruction I = Method.Body.Instructions[i];
                  string Line = I.ToString();
                  ListViewItem LVI = LV.Items.Add(Conversions.ToString(i));
                  LVI.SubItems.Add(I.OpCode.Name);
                  // Cuts the operand out of text such as "IL_0000: ldarg.0" by skipping past the
                  // colon, its following space and the opcode name; with no operand the rest is
                  // empty, and Trim drops the space that precedes an operand.
                  LVI.SubItems.Add(Line.Substring(Line.IndexOf(':') + 2 + I.OpCode.Name.Length).Trim());
                  LVI.SubItems.Add(Conversions.ToString(I.Offset));
                  Code.AppendLine(Line);
               }
            }
            RTB.Text = Code.ToString();
         }
   }
}
