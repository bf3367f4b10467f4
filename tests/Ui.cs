using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GUI_Controls;
using Xunit;

// WinForms under Mono: the tests share one display and run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Reaches the designer's private fields and feeds mouse input as the controls receive it.</summary>
    internal static class Ui
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }

        public static void Mouse(Control control, int x, int y)
        {
            Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>Clicks the top left corner of a cell of a painted FancyGrid (row -1 is the header).</summary>
        public static void ClickCell(FancyGrid grid, int row, int col)
        {
            Control inner = Field<Control>(grid, "i_innerGrid");
            inner.Refresh();
            Application.DoEvents();
            int[] widths = Field<int[]>(inner, "i_listintRealColSize");
            int scroll = (int)inner.GetType().GetProperty("FakeScrollRow").GetValue(inner);
            int y = row < 0 ? 1 : (row - scroll + (grid.ShowHeaderRow ? 1 : 0)) * grid.RowHeight + 1;
            Mouse(inner, widths.Take(col).Sum() + 1, y);
        }

        public static Form Show(Control control, int width, int height)
        {
            Form form = new Form { Width = width, Height = height };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
