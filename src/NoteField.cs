/*
 * Text editor subclass with no members of its own.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class NoteField : UltraTextEditor
    {
    }
}
