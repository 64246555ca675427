namespace DarkReflector {
   using Microsoft.VisualBasic.CompilerServices;
   using Mono.Cecil.Cil;
   using Mono.Cecil.Rocks;
   using System.Runtime.CompilerServices;
   using System.Windows.Forms;

   [StandardModule]
   internal sealed class MegaFunction
      {
         private static Mono.Cecil.AssemblyDefinition Ass;

         public static void CleanTreeView(TreeView TV)
         {
            for (int i = TV.Nodes.Count - 1; i >= 0; i--)
            {
               TV.Nodes.RemoveAt(i);
            }
         }

         public static void CleanListView(ListView LV)
         {
            foreach (ListViewItem LVI in LV.Items)
            {
               LV.Items.Remove(LVI);
            }
         }
   }
}
