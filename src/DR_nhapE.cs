/*
 * Control subclass with no members of its own.
 */
using System.Windows.Forms;

namespace Cthuvien
{
    public class DR_nhapE : Control
    {
    }
}
