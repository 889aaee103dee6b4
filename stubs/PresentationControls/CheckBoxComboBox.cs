// Stand-in for the outside control PresentationControls.CheckBoxComboBox (not served by any
// registry): a ComboBox whose items can be ticked; its Text is the ticked items joined by a comma.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxComboBox : ComboBox
    {
        private readonly List<string> ticked = new List<string>();

        public CheckBoxComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                ticked.Clear();
                foreach (string s in (value ?? "").Replace("，", ",").Split(','))
                {
                    if (s.Length > 0 && Items.Contains(s)) ticked.Add(s);
                }
                base.Text = value;
            }
        }

        /// <summary>Ticks or unticks an item, and shows the ticked items in the item order.</summary>
        public void SetItemChecked(int index, bool isChecked)
        {
            string item = Items[index].ToString();
            ticked.Remove(item);
            if (isChecked) ticked.Add(item);
            List<string> inOrder = new List<string>();
            foreach (object o in Items)
            {
                if (ticked.Contains(o.ToString())) inOrder.Add(o.ToString());
            }
            base.Text = string.Join(",", inOrder.ToArray());
        }

        public bool GetItemChecked(int index)
        {
            return ticked.Contains(Items[index].ToString());
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (SelectedIndex >= 0)
            {
                int index = SelectedIndex;
                SetItemChecked(index, !GetItemChecked(index));
                BeginInvoke(new MethodInvoker(delegate { SelectedIndex = -1; SetItemChecked(index, GetItemChecked(index)); }));
            }
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new System.Drawing.Point(e.Bounds.X + 1, e.Bounds.Y + 1),
                    GetItemChecked(e.Index) ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), e.Font, new System.Drawing.Point(e.Bounds.X + 16, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
