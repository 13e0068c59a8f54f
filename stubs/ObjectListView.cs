// Stand-in for ObjectListView (BrightIdeasSoftware, ObjectListView.dll), a ListView that shows a list of
// model objects, which no package registry here serves. Written from gpx2img's own calls, with only the
// members that it uses: the rows come from SetObjects, each column's text from its AspectGetter, the
// first column's image from its ImageGetter, and ModelFilter hides the rows it refuses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate object ImageGetterDelegate(object rowObject);

    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    public class ModelFilter : IModelFilter
    {
        private readonly Predicate<object> predicate;

        public ModelFilter(Predicate<object> predicate)
        {
            this.predicate = predicate;
        }

        public bool Filter(object modelObject)
        {
            return this.predicate(modelObject);
        }
    }

    public class OLVColumn : ColumnHeader
    {
        public AspectGetterDelegate AspectGetter { get; set; }

        public ImageGetterDelegate ImageGetter { get; set; }
    }

    public class ObjectListView : ListView
    {
        private readonly List<object> objects = new List<object>();
        private IModelFilter modelFilter;

        public ObjectListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = false;
        }

        public IModelFilter ModelFilter
        {
            get { return this.modelFilter; }
            set
            {
                this.modelFilter = value;
                this.BuildList();
            }
        }

        public IList SelectedObjects
        {
            get
            {
                ArrayList selected = new ArrayList();
                foreach (ListViewItem item in this.SelectedItems)
                {
                    selected.Add(item.Tag);
                }
                return selected;
            }
        }

        public object SelectedObject
        {
            get { return this.SelectedItems.Count == 1 ? this.SelectedItems[0].Tag : null; }
        }

        public void SetObjects(IEnumerable models)
        {
            this.objects.Clear();
            if (models != null)
            {
                foreach (object model in models)
                {
                    this.objects.Add(model);
                }
            }
            this.BuildList();
        }

        public ListViewItem ModelToItem(object model)
        {
            foreach (ListViewItem item in this.Items)
            {
                if (item.Tag == model)
                {
                    return item;
                }
            }
            return null;
        }

        public void RefreshObject(object model)
        {
            ListViewItem item = this.ModelToItem(model);
            if (item != null)
            {
                this.FillItem(item, model);
            }
        }

        public void BuildList()
        {
            this.BeginUpdate();
            this.Items.Clear();
            foreach (object model in this.objects)
            {
                if (this.modelFilter == null || this.modelFilter.Filter(model))
                {
                    ListViewItem item = new ListViewItem();
                    this.FillItem(item, model);
                    this.Items.Add(item);
                }
            }
            this.EndUpdate();
        }

        private void FillItem(ListViewItem item, object model)
        {
            item.Tag = model;
            item.SubItems.Clear();
            for (int i = 0; i < this.Columns.Count; i++)
            {
                OLVColumn column = (OLVColumn)this.Columns[i];
                object aspect = column.AspectGetter == null ? null : column.AspectGetter(model);
                string text = Convert.ToString(aspect);
                if (i == 0)
                {
                    item.Text = text;
                }
                else
                {
                    item.SubItems.Add(text);
                }
            }
            OLVColumn first = this.Columns.Count > 0 ? (OLVColumn)this.Columns[0] : null;
            // An ImageGetter result that is an int index or a string key gives no image in this
            // stub, unlike ObjectListView, which uses either one to pick from the small image
            // list.
            Image image = first == null || first.ImageGetter == null ? null : first.ImageGetter(model) as Image;
            if (image != null)
            {
                string key = RuntimeHelpers.GetHashCode(image).ToString();
                if (!this.SmallImageList.Images.ContainsKey(key))
                {
                    this.SmallImageList.Images.Add(key, image);
                }
                item.ImageKey = key;
            }
        }
    }
}
