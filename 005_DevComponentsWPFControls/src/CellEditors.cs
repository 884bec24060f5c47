using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevComponents.WPF.Controls.Data;
using System.Linq.Expressions;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls
{
    #region Events Region
    /// <summary>
    /// Occurs when column editor wants to sign-up for commit edit event.
    /// </summary>
    public delegate void CommitEditEventHandler(object sender, CommitEditEventArgs e); 
    /// <summary>
    /// Occurs When Column cell editor is ending edit mode.
    /// </summary>
    public delegate void EditEndingEventHandler(object sender, EditEndingEventArgs e);  
    #endregion
}
