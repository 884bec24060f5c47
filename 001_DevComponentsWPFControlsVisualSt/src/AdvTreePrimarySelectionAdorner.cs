/*
 * Fills the designer task list for a selected AdvTree with a heading and a button that opens a
 * quick start web article through Process.Start, followed by the base adorner's own task items.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfDesign.Shared;

namespace DevComponents.WPF.Controls.VisualStudio.Design
{
    internal class AdvTreePrimarySelectionAdorner : PrimarySelectionAdornerWithTasks
    {
        protected override void CreateTaskCommands(TaskList taskList)
        {
            taskList.Items.Add(CreateTaskHeaderLabel("AdvTree Tasks"));
            taskList.Items.Add(CreateTaskMenuButton("OpenAdvTreeQuickStartArticle", "Open Quick Start Article", null, OpenQuickStartArticleExecuted));
            // Runs after the two additions, so the inherited items appear below the AdvTree
            // heading and button.
            base.CreateTaskCommands(taskList);
        }

        private void OpenQuickStartArticleExecuted(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.controlvendor.example/kb2/?p=1015");
        }
    }
}
