/*
 * Shows a bordered header row with a title label and a toggle button, and hosts one content
 * control beneath it that is attached only while expanded. Clicking the button or double-clicking
 * the label flips IsCollapsed. Its setter updates the arrow text and adds or removes the content,
 * and the Content setter keeps the same rule when content is swapped. Visual styling is applied
 * through ZENDALOR.VisualStyle when the control loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ControlsAndWindows
{
    public partial class ExpanderControl : UserControl, ZENDALOR.IVisualStyle
    {
        bool _isCollapsed;
        /// <summary>
        /// Kept even while collapsed, so expanding can re-add the same control.
        /// </summary>
        Control _content;

        public ExpanderControl()
        {
            InitializeComponent();

            // In design mode the constructor stops before wiring the toggle and styling handlers.
            if (this.DesignMode)
            {
                return;
            }

            _expandCollapseButton.Click += delegate(object s, EventArgs e)
            {
                IsCollapsed = !IsCollapsed;
            };

            _headerLabel.MouseDoubleClick += delegate(object s, MouseEventArgs e)
            {
                IsCollapsed = !IsCollapsed;
            };

            Load += delegate(object s, EventArgs e)
            {
                ZENDALOR.VisualStyle.Apply(this);
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsCollapsed
        {
            get
            {
                return(_isCollapsed);
            }

            set
            {
                // Assigning the current value does nothing, so the arrow and the child list are
                // only touched on a real change.
                if (_isCollapsed != value)
                {
                    _isCollapsed = value;
                    {
                        if (_isCollapsed)
                        {
                            _expandCollapseButton.Text = "▼";
                            Controls.Remove(_content);
                        }
                        else
                        {
                            _expandCollapseButton.Text = "▲";
                            if (!ReferenceEquals(null, _content))
                            {
                                // The top margin equals the header row height, recomputed on every
                                // expand, so the content sits below the header while docked to the
                                // bottom.
                                _content.Margin = new Padding(0, tableLayoutPanel1.Height, 0, 0);
                                _content.Dock = DockStyle.Bottom;
                                Controls.Add(_content);
                            }
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Control Content
        {
            get
            {
                return(_content);
            }

            set
            {
                // The old content is detached first, and the new one gets the same margin and
                // docking as on expand. It is added only while expanded: setting content while
                // collapsed just stores it until IsCollapsed becomes false. Null clears the
                // content.
                if (!ReferenceEquals(_content, value))
                {
                    {
                        if (!ReferenceEquals(null, _content))
                        {
                            Controls.Remove(_content);
                        }

                        _content = value;

                        if (!ReferenceEquals(null, _content))
                        {
                            _content.Margin = new Padding(0, tableLayoutPanel1.Height, 0, 0);
                            _content.Dock = DockStyle.Bottom;
                        }

                        if (!ReferenceEquals(null, _content) && !_isCollapsed)
                        {
                            Controls.Add(_content);
                        }
                    }
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string Header
        {
            get
            {
                return(_headerLabel.Text);
            }

            set
            {
                if(_headerLabel.Text != value)
                {
                    _headerLabel.Text = value;
                }
            }
        }

        /// <summary>
        /// Returns false, and ApplyVisualStyle below is empty, so this control supplies no style of
        /// its own.
        /// </summary>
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
    }
}
