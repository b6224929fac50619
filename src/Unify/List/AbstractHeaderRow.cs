/*
 * A row type for list headers that adds nothing to AbstractRow.
 */
namespace TalvaDor.Unify.List
{
    using System.Windows.Forms;

    public class AbstractHeaderRow : AbstractRow
    {
        
    }
}
