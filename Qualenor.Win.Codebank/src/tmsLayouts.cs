/*
 * Lays out a container's child controls in a horizontal row and works out where a child of a given
 * size sits inside a parent for a ContentAlignment. The row layout first uses GetChildList to
 * collect the children with their total width and tallest height. It then either resizes the
 * parent and stops, or spreads the children across the parent's width in tab-index order. Because
 * a resize ends the call early, a second call is needed to place the children.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Qualenor.Win.Codebank
{
    public class tmsLayouts
    {
        public static void SpaceItemsUniformly(Control parent, bool centerVertically, bool adjustHeight)
        {
            int totalWidth = 0;
            int maxHeight = 0;
            // Passing false includes hidden children, so they also take up width in the row.
            List<Control> controls = GetChildList(parent, false, ref totalWidth, ref maxHeight);

            // Fit parent height to maxHeight of child controls.
            if (adjustHeight && parent.Height != maxHeight)
            {
                // A parent with no children (maxHeight 0) keeps its height and the layout goes on.
                if (maxHeight > 0)
                {
                    parent.Height = maxHeight;
                    return;
                }
            }

            // Sort controls by index position. 
            controls.Sort
            (
                delegate(Control c1, Control c2) { return c1.TabIndex.CompareTo(c2.TabIndex); }
            );

            // Calculate new spacing between items.
            int totalSpacing = parent.Width - totalWidth;
            // If the children are wider than the parent, the parent is widened to fit and no child
            // is moved.
            if (totalSpacing < 0)
            {
                parent.Width = totalWidth;
                return;
            }
            // Example: a parent 300 wide with three children totalling 240 has 60 spare, giving
            // gaps of 30, so the last child ends flush at 300; integer division can leave up to
            // count-2 pixels unused at the right, and a single child gets spacing 0 at left 0.
            int spacing = controls.Count > 1 ? totalSpacing / (controls.Count - 1) : 0;

            // Reposition and restructure controls.
            int left = 0;
            foreach (Control item in controls)
            {
                item.Left = left;
                left += item.Width + spacing;
                if (centerVertically)
                {
                    // Integer halves can be a pixel off true center: a parent 25 high and a child
                    // 10 high give 12-5=7 rather than 7.5.
                    item.Top = parent.Height / 2 - item.Height / 2;
                }
            }
        }

        /// <summary>
        /// Unlike SpaceItemsUniformly, this counts only visible children and sets the parent to
        /// exactly their summed width, with no spacing.
        /// </summary>
        public static void SetParentToChildrenWidth(Control parent)
        {
            List<Control> controls = GetChildList(parent, true);
            int totalWidth = 0;
            foreach (Control item in controls)
            {
                totalWidth += item.Width;
            }
            parent.Width = totalWidth;
        }


        /// <summary>
        /// Overload for callers that need only the list; the totals are thrown away.
        /// </summary>
        public static List<Control> GetChildList(Control parent, bool getVisible)
        {
            int totalWidth = 0;
            int maxHeight = 0;
            return GetChildList(parent, getVisible, ref totalWidth, ref maxHeight);
        }
        /// <summary>
        /// Adds each included child in Controls order, adding its width to totalWidth and raising
        /// maxHeight as needed; both add onto the caller's values, so the caller should pass them
        /// in as 0.
        /// </summary>
        public static List<Control> GetChildList(Control parent, bool getVisible, ref int totalWidth, ref int maxHeight)
        {
            List<Control> controls = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                bool visible = true;
                if (getVisible)
                {
                    // Visible is false when the control or any parent is hidden, so a hidden
                    // parent gives an empty list.
                    visible = control.Visible;
                }
                if (visible)
                {
                    controls.Add(control);
                    totalWidth += control.Width;
                    int ctrlHeight = control.Height;
                    if (ctrlHeight > maxHeight)
                    {
                        maxHeight = ctrlHeight;
                    }
                }
            }
            return controls;
        }

        public static PointF GetCenterPointInParent(SizeF child, SizeF parent, ContentAlignment alignment)
        {
            // Center point in parent item.
            PointF outCenter = new PointF(GetCenterHorizontalPointInParent(child, parent, alignment),
                GetCenterVerticalPointInParent(child, parent, alignment));
            return outCenter;
        }

        /// <summary>
        /// Returns the child's left offset, not a center: Center alignments give half the free
        /// width, Right ones give all of it, and Left ones keep the default 0; for example, a
        /// parent 100 wide and a child 40 wide give 30 for MiddleCenter and 60 for TopRight.
        /// </summary>
        public static float GetCenterHorizontalPointInParent(SizeF child, SizeF parent, ContentAlignment alignment)
        {
            // center point in parent item.
            float parentWidth = parent.Width;
            float childWidth = child.Width;
            float outPoint = 0;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    outPoint = parentWidth / 2.0F - childWidth / 2.0F;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        outPoint = parentWidth - childWidth;
                        break;
                    }
            }
            return outPoint;
        }

        /// <summary>
        /// Works the same way on the vertical axis: Middle gives half the free height, Bottom gives
        /// all of it and Top stays 0; a child taller than the parent gets a negative offset.
        /// </summary>
        public static float GetCenterVerticalPointInParent(SizeF child, SizeF parent, ContentAlignment alignment)
        {
            // center point in parent item.
            float parentHeight = parent.Height;
            float childHeight = child.Height;
            float outPoint = 0;
            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    outPoint = parentHeight / 2.0F - childHeight / 2.0F;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        outPoint = parentHeight - childHeight;
                        break;
                    }
            }
            return outPoint;
        }
    }
}
