/*
 * Pairs a caption with a text box whose text drives a Filter<ListViewItem> and then refreshes a
 * list view. GetFilterTextAndInvert parses the text, stripping a leading "<>", "><" or "~" and
 * turning it into the invert flag. UpdateFilter writes the stripped text and the flag into the
 * filter and refreshes either the SpecialListView or the ListViewHandler. Pressing Enter, leaving
 * the box with changed text, setting Invert and calling ClearFilter all go through UpdateFilter,
 * which does nothing until Filter is assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using BaseCommonLibrary;

namespace ControlsAndWindows
{
    public partial class FilterPanel : UserControl, ZENDALOR.IVisualStyle
    {
        Filter<ListViewItem> _filter;
        ListViewHandler _listViewHandler;
        SpecialListView _specialListView;

        bool _invert;

        public FilterPanel()
        {
            InitializeComponent();

            if (this.DesignMode)
            {
                return;
            }
            Invert = Invert;
            InitializeEvents();
        }

        void InitializeEvents()
        {
            Load += delegate(object s, EventArgs e)
            {
                ZENDALOR.VisualStyle.Apply(this);
            };

            // Re-applies only when the box text or invert state differs from what the filter last
            // received. The stored Tag has its prefix stripped, so box text "~abc" against Tag
            // "abc" counts as a change and is re-applied.
            _textBox.Leave += delegate(object s, System.EventArgs e)
            {
                if (ReferenceEquals(null, _filter))
                {
                    return;
                }

                bool invert;
                string value = GetFilterTextAndInvert((string)_filter.Tag, out invert);
                if (_textBox.Text != value || invert != _invert)
                {
                    UpdateFilter();
                }
            };

            _textBox.PreviewKeyDown += delegate(object s, PreviewKeyDownEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {
                    UpdateFilter();
                }
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Label
        {
            get
            {
                return(_label.Text);
            }

            set
            {
                _label.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Value
        {
            get
            {
                return(_textBox.Text);
            }

            set
            {
                _textBox.Text = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Filter<ListViewItem> Filter
        {
            get
            {
                return(_filter);
            }

            // Assigning a filter, handler or list view only stores it; the filter takes the box
            // text on the next UpdateFilter.
            set
            {
                if (!ReferenceEquals(_filter, value))
                {
                    _filter = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ListViewHandler ListViewHandler
        {
            get
            {
                return(_listViewHandler);
            }

            set
            {
                if (!ReferenceEquals(_listViewHandler, value))
                {
                    _listViewHandler = value;
                }
            }
        }

        public SpecialListView SpecialListView
        {
            get
            {
                return(_specialListView);
            }

            set
            {
                if (!ReferenceEquals(_specialListView, value))
                {
                    _specialListView = value;
                }
            }
        }

        public bool Invert
        {
            get
            {
                return(_invert);
            }

            // Strips any existing prefix and writes back "~" plus the text when inverting; for
            // example "<>abc" with Invert = false becomes "abc". UpdateFilter then re-parses the
            // box, so the flag and the text stay in step.
            set
            {
                if (_invert != value)
                {
                    bool textInvert;
                    string text = GetFilterTextAndInvert(_textBox.Text, out textInvert);
                    _textBox.Text = value ? "~" + text : text;
                    _invert = value;
                    UpdateFilter();
                }
            }
        }
        
        /// <summary>
        /// With no filter attached nothing changes, not even the box colour. Otherwise the filter
        /// gets the stripped text as Tag and the parsed invert flag, which also overwrites _invert.
        /// </summary>
        void UpdateFilter(bool updateSLVSearchFilter = true)
        {
            if (ReferenceEquals(null, _filter))
            {
                return;
            }

            string filterText = _textBox.Text;

            bool invert;
            filterText = GetFilterTextAndInvert(filterText, out invert);

            _filter.Tag = filterText;
            _filter.Invert = _invert = invert; 

            bool notNull = !string.IsNullOrEmpty(filterText);
            // A non-empty filter text marks the box hot pink, and empty text turns it white,
            // including a lone "~", which strips to "".
            _textBox.BackColor = notNull ? Color.HotPink : Color.White;

            if(updateSLVSearchFilter)
            {
                // The SpecialListView takes priority: when both are set, only CompleteSearchFilter
                // runs and the ListViewHandler is not refreshed.
                if (!ReferenceEquals(_specialListView, null))
                {
                    _specialListView.CompleteSearchFilter();
                }
                else if (!ReferenceEquals(_listViewHandler, null))
                {
                    _listViewHandler.UpdateList();                 
                }
            }
        }

        string GetFilterTextAndInvert(string filterText, out bool invert)
        {
            // The two-character prefixes are tested first, so "<>abc" and "><abc" yield "abc" with
            // invert true, "~abc" yields "abc", and "abc" comes back unchanged with invert false.
            // Only one prefix is removed, so "~~a" yields "~a".
            if (filterText.StartsWith("<>") || filterText.StartsWith("><"))
            {
                invert = true;
                filterText = filterText.Substring(2);
            }
            else if (filterText.StartsWith("~"))
            {
                invert = true;
                filterText = filterText.Substring(1);
            }
            else
            {
                invert = false;
            }
            return(filterText);
        }

        public virtual bool ItselfDefinesTheVisualStyle
        {
            get
            {
                return(false);
            }
        }

        public virtual void ApplyVisualStyle()
        {
        }

        /// <summary>
        /// When a filter is attached, empty text also clears the invert flag and resets the colour;
        /// passing false skips refreshing the list.
        /// </summary>
        public void ClearFilter(bool updateSLVSearchFilter = true)
        {
            _textBox.Text = "";
            UpdateFilter(updateSLVSearchFilter); 
        }
    }
}
