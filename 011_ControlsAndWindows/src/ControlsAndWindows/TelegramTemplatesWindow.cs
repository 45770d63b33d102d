/*
 * Shows the shared static template collection as a two-level tree of group nodes, each holding
 * template nodes whose Tag is the template object. On Load the window subscribes to the
 * collection's Changed event, and those events queue ExecuteUpdateTemplatesTree, which rebuilds
 * the whole tree from a snapshot taken under a lock. The context menu, double-click, keys and drag
 * all act on the selected node. Copy puts the template text on the clipboard, and delete removes
 * the template from both the collection and the tree. Edit and create open an AddTemplateWindow
 * and write the result back to the collection. An edit swaps in a new template object and records
 * it so the next rebuild can reselect it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BaseCommonLibrary;
using System.Drawing;
using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
    public class TelegramTemplatesWindow : ToolWindow
    {
        #region Fields (6) 

        /// <summary>
        /// Also assigned as the tree's ContextMenu. Its item list is rebuilt on each Popup from the
        /// four items below, which are kept as fields so they can be re-added after Clear.
        /// </summary>
        private readonly ContextMenu _contextMenu;
        private readonly MenuItem _copyMenuItem;
        private readonly MenuItem _deleteMenuItem;
        private readonly MenuItem _editMenuItem;
        private readonly MenuItem _createMenuItem;

        /// <summary>
        /// Non-null while an edit dialog is open, and EditTemplate then only activates it, so at
        /// most one edit dialog exists at a time. This field and _edititngTemplate are reset in the
        /// dialog's close callback.
        /// </summary>
        private AddTemplateWindow _editTemplateForm = null;
        private ZENDALOR.TelegramTemplate _edititngTemplate = null;
        /// <summary>
        /// Set to the replacement template after an edit. The next rebuild selects and scrolls to
        /// its node, then clears this field.
        /// </summary>
        ZENDALOR.TelegramTemplate _selectTemplateAfterTreeUpdate = null;

        #endregion Fields 

        #region Constructors (1) 

        public TelegramTemplatesWindow()
        {
            InitializeComponent();

            // In the designer only the tree view from InitializeComponent exists; menu items,
            // image resources and event wiring are skipped.
            if (DesignMode) return;

            _templatesTreeView.ContextMenu = _contextMenu = new ContextMenu();

            _contextMenu.MenuItems.Add(_copyMenuItem = new ImageMenuItem("Копировать", (s, e) => CopyTemplate()) { Image = ZENDALOR.Resources.AllImages["page_copy.png"] });
            _contextMenu.MenuItems.Add(_deleteMenuItem = new ImageMenuItem("Удалить", (s, e) => DeleteTemplate()) { Image = ZENDALOR.Resources.AllImages["cross.png"] });
            _contextMenu.MenuItems.Add(_editMenuItem = new ImageMenuItem("Редактировать", (s, e) => EditTemplate()) { Image = ZENDALOR.Resources.AllImages["page_edit.png"] });
            _contextMenu.MenuItems.Add(_createMenuItem = new ImageMenuItem("Создать", (s, e) => CreateTemplate()) { Image = ZENDALOR.Resources.AllImages["page_add.png"] });

            Header = "Шаблоны";
            ImageKey = "text_dropcaps.png";

            InitializeEvents();
        }

        private void InitializeEvents()
        {
            // The collection subscription is made on Load, so changes reach the window only after
            // it has loaded.
            Load += (s, e) =>
                {
                    ZENDALOR.VisualStyle.Apply(this);
                    UpdateTemplatesTree();
                    ZENDALOR.TelegramTemplate.Templates.Changed += OnTelegramTemplatesChanged;
                };

            _templatesTreeView.ItemDrag += OnTemplatesTreeViewItemDrag;
            _templatesTreeView.PreviewKeyDown += OnTemplatesTreeViewPreviewKeyDown;
            _templatesTreeView.NodeMouseDoubleClick += (s, e) => { EditTemplate(); };

            // With no selection, or with a group node selected (its Tag is not a template), only
            // Create is offered. Otherwise all four items appear, always in the same order because
            // the list is cleared and refilled.
            _contextMenu.Popup += (s, e) =>
                {
                    if (object.ReferenceEquals(null, _templatesTreeView.SelectedNode) || !(_templatesTreeView.SelectedNode.Tag is ZENDALOR.TelegramTemplate))
                    {
                        _contextMenu.MenuItems.Clear();
                        _contextMenu.MenuItems.Add(_createMenuItem);
                    }
                    else
                    {
                        _contextMenu.MenuItems.Clear();
                        _contextMenu.MenuItems.Add(_copyMenuItem);
                        _contextMenu.MenuItems.Add(_deleteMenuItem);
                        _contextMenu.MenuItems.Add(_editMenuItem);
                        _contextMenu.MenuItems.Add(_createMenuItem);
                    }
                };
        }
        #endregion Constructors 

        #region Methods (9) 


        void CopyTemplate()
        {
            if (object.ReferenceEquals(null, _templatesTreeView.SelectedNode) || !(_templatesTreeView.SelectedNode.Tag is ZENDALOR.TelegramTemplate)) return;

            var template = (ZENDALOR.TelegramTemplate)_templatesTreeView.SelectedNode.Tag;

            try
            {
                // Clipboard.SetText throws for null or empty text and when the clipboard is
                // unavailable. Any exception is logged rather than passed to the menu or key
                // handler.
                Clipboard.SetText(template.Value);
            }
            catch(Exception ex)
            {
                Utils.Log.Add(ex);
            }
        }

        void DeleteTemplate()
        {
            // The same guard as CopyTemplate: nothing happens for an empty selection or a group
            // node.
            if (object.ReferenceEquals(null, _templatesTreeView.SelectedNode) || !(_templatesTreeView.SelectedNode.Tag is ZENDALOR.TelegramTemplate)) return;

            var template = (ZENDALOR.TelegramTemplate)_templatesTreeView.SelectedNode.Tag;

            if (MessageBoxWindow.Show("Вы действительно хотите удалить шаблон \"" + template.Name + "\"?", "Удаление шаблона", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;

            // Unsubscribing around Remove stops this window from rebuilding its tree for its own
            // deletion. The node removal below is the only change made to the tree.
            ZENDALOR.TelegramTemplate.Templates.Changed -= OnTelegramTemplatesChanged;
            ZENDALOR.TelegramTemplate.Templates.Remove(template);
            ZENDALOR.TelegramTemplate.Templates.Changed += OnTelegramTemplatesChanged;

            // The parent is read before Remove detaches the node. A group left without children is
            // removed too, matching the rebuild, which never creates an empty group.
            var parent = _templatesTreeView.SelectedNode.Parent;
            _templatesTreeView.SelectedNode.Remove();

            if (!object.ReferenceEquals(null, parent) && parent.Nodes.Count == 0)
            {
                parent.Remove();
            }
        }

        void EditTemplate()
        {
            if (!object.ReferenceEquals(null, _editTemplateForm))
            {
                _editTemplateForm.Activate();
                return;
            }
            
            if (object.ReferenceEquals(null, _templatesTreeView.SelectedNode) || !(_templatesTreeView.SelectedNode.Tag is ZENDALOR.TelegramTemplate)) return;

            _edititngTemplate = (ZENDALOR.TelegramTemplate)_templatesTreeView.SelectedNode.Tag;

            _editTemplateForm = new AddTemplateWindow();

            _editTemplateForm.Text = "Редактирование шаблона";
            _editTemplateForm.TemplateName = _edititngTemplate.Name;
            _editTemplateForm.Group = _edititngTemplate.Group;
            // Stored text is normalised to CRLF for editing. Every CRLF is first collapsed to LF,
            // then each LF is expanded, so "a\nb\r\nc" becomes "a\r\nb\r\nc" with no doubled CRs.
            // On save the text is converted back to LF only.
            _editTemplateForm.Description = _edititngTemplate.Description.Replace("\r\n", "\n").Replace("\n", "\r\n");
            _editTemplateForm.Content = _edititngTemplate.Value.Replace("\r\n", "\n").Replace("\n", "\r\n");
            // The callback runs when the dialog closes, whatever result it was closed with.
            _editTemplateForm.ShowDialogForm(() =>
                {
                    if (_editTemplateForm.Form.DialogResult == DialogResult.OK)
                    {
                        var templateName = _editTemplateForm.TemplateName;
                        var group = _editTemplateForm.Group;
                        var description = _editTemplateForm.Description.Replace("\r\n", "\n");
                        var content = _editTemplateForm.Content.Replace("\r\n", "\n");

                        // The edited template is not mutated; a new one replaces it. The Remove
                        // and Add are bracketed by BeginUpdate/EndUpdate on the collection.
                        var newTemplate = ZENDALOR.TelegramTemplate.Create(templateName, description, content, group);

                        _selectTemplateAfterTreeUpdate = newTemplate;

                        ZENDALOR.TelegramTemplate.Templates.BeginUpdate();
                        ZENDALOR.TelegramTemplate.Templates.Remove(_edititngTemplate);
                        ZENDALOR.TelegramTemplate.Templates.Add(newTemplate);
                        ZENDALOR.TelegramTemplate.Templates.EndUpdate();
                    }
                    // Cleared on every close, OK or not, so the next EditTemplate opens a fresh
                    // dialog instead of activating a closed one.
                    _edititngTemplate = null;
                    _editTemplateForm = null;
                }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddTemplateWindow", null, true);
        }

        /// <summary>
        /// Unlike EditTemplate, this has no single-instance guard and no line-ending conversion,
        /// and it does not select the new node. The tree picks the new template up through the
        /// Changed handler.
        /// </summary>
        void CreateTemplate()
        {
            var window = new AddTemplateWindow()
            {
                Content = "",
            };

            window.ShowDialogForm(() =>
                {
                    if(window.Form.DialogResult != DialogResult.OK) return;

                    string content = window.Content;
                    string name = window.TemplateName;
                    string description = window.Description;
                    string group = window.Group;

                    var template = ZENDALOR.TelegramTemplate.Create(name, description, content, group);

                    ZENDALOR.TelegramTemplate.Templates.Add(template);
                }, null, false, false, true, FormBorderStyle.SizableToolWindow, this, "AddTemplateWindow", null, true);
        }

        void OnTelegramTemplatesChanged(object sender, ListEventArgs e)
        {
            // The Changed handler passes true, while the Load call passes the default false. The
            // flag goes unchanged to GuiUtils.BeginInvoke.
            UpdateTemplatesTree(true);
        }

        public void UpdateTemplatesTree(bool raiseOnHandleCreated = false)
        {
            // The rebuild is queued through GuiUtils.BeginInvoke against this window rather than
            // run inline.
            GuiUtils.BeginInvoke(this, new Action(ExecuteUpdateTemplatesTree), raiseOnHandleCreated);
        }

        void OnTemplatesTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;

            // Group nodes cannot be dragged. For a template node, the template object itself is
            // the drag data, with a Move effect.
            if (object.ReferenceEquals(null, node) || !(node.Tag is ZENDALOR.TelegramTemplate)) return;

            var template = (ZENDALOR.TelegramTemplate)node.Tag;

            DoDragDrop(template, DragDropEffects.Move);
        }

        void OnTemplatesTreeViewPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete (with its confirmation) and the Ctrl+C / Ctrl+Insert copy are checked
            // independently of each other.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteTemplate();
            }

            if (e.Control)
            {
                if (e.KeyCode == Keys.Insert ||
                    e.KeyCode == Keys.C)
                {
                    CopyTemplate();
                }
            }
        }

        void ExecuteUpdateTemplatesTree()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            List<ZENDALOR.TelegramTemplate> templates;
            // The copy is taken under a lock on the collection, so the loop below works on a
            // stable list.
            lock (ZENDALOR.TelegramTemplate.Templates)
            {
                templates = new List<ZENDALOR.TelegramTemplate>(ZENDALOR.TelegramTemplate.Templates);
            }
            TreeNode selectThisTemplateTreeNode = null;
            for (int k = 0; k < templates.Count; k++)
            {
                var template = templates[k];
                TreeNode templateNode = new TreeNode(template.Name) { Tag = template, ToolTipText = template.ToStringForTreeNodeToolTipText() };
                if (object.ReferenceEquals(template, _selectTemplateAfterTreeUpdate)) selectThisTemplateTreeNode = templateNode;

                // Groups are matched by node Name through a linear search. Groups appear in order
                // of first occurrence, and templates keep collection order. For example, X(A),
                // Y(B), Z(A) gives A containing X and Z, then B containing Y.
                var groupNode = nodes.Find((n) => n.Name == template.Group);

                if (object.ReferenceEquals(null, groupNode))
                {
                    groupNode = new TreeNode(template.Group) { Name = template.Group };
                    nodes.Add(groupNode);
                }

                groupNode.Nodes.Add(templateNode);
            }

            // Redraw is suspended while every node is replaced. Nodes are new objects on each
            // rebuild, so the earlier selection is lost unless restored below.
            _templatesTreeView.BeginUpdate();

            _templatesTreeView.Nodes.Clear();
            _templatesTreeView.Nodes.AddRange(nodes.ToArray());

            _templatesTreeView.EndUpdate();

            // The pending selection is cleared once it has been checked, even when no node matched
            // because the template was not in the snapshot. A stale request cannot carry over to a
            // later rebuild.
            if (!object.ReferenceEquals(null, _selectTemplateAfterTreeUpdate))
            {
                _selectTemplateAfterTreeUpdate = null;

                if(!object.ReferenceEquals(null, selectThisTemplateTreeNode))
                {
                    selectThisTemplateTreeNode.EnsureVisible();
                    _templatesTreeView.SelectedNode = selectThisTemplateTreeNode;
                }
            }
        }

        #endregion Methods 

        #region Component Designer generated code

        #region Fields (2) 

        private System.ComponentModel.IContainer components = null;

        private TreeView _templatesTreeView;

        #endregion Fields 

        #region Methods (2) 

        /// <summary>
        /// Disposes designer components, if any were created, before the base ToolWindow disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this._templatesTreeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // _templatesTreeView
            // 
            this._templatesTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._templatesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._templatesTreeView.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._templatesTreeView.FullRowSelect = true;
            this._templatesTreeView.HideSelection = false;
            this._templatesTreeView.Location = new System.Drawing.Point(0, 0);
            this._templatesTreeView.Margin = new System.Windows.Forms.Padding(0);
            this._templatesTreeView.Name = "_templatesTreeView";
            this._templatesTreeView.ShowNodeToolTips = true;
            this._templatesTreeView.Size = new System.Drawing.Size(269, 390);
            this._templatesTreeView.TabIndex = 1;
            // 
            // TelegramTemplatesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._templatesTreeView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TelegramTemplatesWindow";
            this.Size = new System.Drawing.Size(269, 390);
            this.ResumeLayout(false);

        }
        #endregion Methods 

        #endregion
    }
}
