/*
 * Edits a set of e-mail contacts in a tool window: on load, each address in EmailsToAdd becomes an
 * EMailContact row in the list view, and selecting a row copies that contact into the three text
 * fields. Edits go back into the previously selected contact on each selection change, but only
 * while the ErrorProvider holds no error for the e-mail field, which EmailFieldValidating sets or
 * clears. Save writes back the contact on screen, rebuilds Contacts from the rows' tags and
 * appends them to the shared EMailContact.Contacts, while Cancel empties Contacts. EmailsToAdd
 * must be set before the window loads, because the Load handler is the only place that reads it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using BaseCommonLibrary;
using ZENDALOR;

namespace ControlsAndWindows
{
  public class AddContactsWindow : ToolWindow
  {
    /// <summary>
    /// Contact whose values are shown in the fields; it is null until a row is selected and becomes
    /// null again after a removal.
    /// </summary>
    private EMailContact _current;
    /// <summary>
    /// Filled on load, rebuilt on Save and emptied on Cancel, so once the window is done it holds
    /// either the saved result or nothing.
    /// </summary>
    private List<EMailContact> _contacts = new List<EMailContact>();
    private List<string> _emailsToAdd = new List<string>();

    private System.ComponentModel.IContainer components = null;
    private Label _emailLabel;
    private Label _nameLabel;
    private Label _organizationLabel;
    private TextBox _organizationField;
    private TextBox _nameField;
    private TextBox _emailField;
    private Button _saveButton;
    private Button _cancelButton;
    private Button _newContactButton;
    private ListView _contactsListView;
    private ColumnHeader EMailCH;
    private ColumnHeader NameCH;
    private ColumnHeader OrganizationCH;
    private ErrorProvider _errorProvider;
    private ColumnHeader empty;
    private Button _removeButton;
    private TableLayoutPanel _tableLayoutPanel;
    private TableLayoutPanel _topTableLayoutPanel;

    public AddContactsWindow()
    {
      InitializeComponent();
      // In the designer the handlers are not attached, so the load, validation and button logic
      // does not run there.
      if (DesignMode)
      {
        return;
      }

      InitializeEvents();
    }

    /// <summary>
    /// Инициализация событий
    /// </summary>
    private void InitializeEvents()
    {
      Load += OnAddToContactsFormLoad;
      _emailField.Validating += EmailFieldValidating;
      _saveButton.Click += SaveButtonClick;
      _cancelButton.Click += CancelButtonClick;
      _newContactButton.Click += NewContactButtonClick;
      _contactsListView.SelectedIndexChanged += ContactsListViewSelectedIndexChanged;
      _removeButton.Click += RemoveButtonClick;
    }
    
    /// <summary>
    /// Список email
    /// </summary>
    public List<string> EmailsToAdd
    {
      get { return _emailsToAdd; }
      set { _emailsToAdd = value; }
    }

    /// <summary>
    /// Список контактов
    /// </summary>
    public List<EMailContact> Contacts
    {
      get { return _contacts; }
      private set { _contacts = value; }
    }

    /// <summary>
    /// При загрузке окна
    /// </summary>
    private void OnAddToContactsFormLoad(object sender, System.EventArgs e)
    {
      VisualStyle.Apply(this);

      // Создание контактов из списка email
      var contacts = EmailsToAdd.Select(o => new EMailContact { EMail = o });
      Contacts.AddRange(contacts);

      // Заполнение контактами
      foreach (var contact in contacts)
      {
        // The item's own text stays empty and fills the narrow first column, so the three added
        // subitems land at indices 1 to 3, which are the ones RefreshListItems writes.
        var contactsListItem = new ListViewItem();
        contactsListItem.SubItems.Add(contact.EMail);
        contactsListItem.SubItems.Add(contact.Name);
        contactsListItem.SubItems.Add(contact.Organization);
        // Tag links the row to its contact; the other handlers reach contacts only through this
        // tag.
        contactsListItem.Tag = contact;
        _contactsListView.Items.Add(contactsListItem);
      }
    }

    /// <summary>
    /// Обновление элементов списка
    /// </summary>
    private void RefreshListItems()
    {
      // Rewrites every row from its tagged contact, because edits go into the contact object and
      // the row text would otherwise keep the old values.
      foreach (ListViewItem items in _contactsListView.Items)
      {
        var contact = items.Tag as EMailContact;

        items.SubItems[1].Text = contact.EMail;
        items.SubItems[2].Text = contact.Name;
        items.SubItems[3].Text = contact.Organization;
      }
    }

    /// <summary>
    /// Выбор элемента контакта
    /// </summary>
    private void ContactsListViewSelectedIndexChanged(object sender, System.EventArgs e)
    {
      // значения обновятся, если выбрать другой элемент
      if(_current != null && string.IsNullOrWhiteSpace(_errorProvider.GetError(_emailField)))
      {
        // The edits made to the previous contact are written back before switching, so they are
        // kept even when the selection is cleared. While the address shows an error nothing is
        // written, and the contact stays on screen until it is corrected.
        _current.EMail = _emailField.Text.ToLower();
        _current.Name = _nameField.Text;
        _current.Organization = _organizationField.Text;
        RefreshListItems();
      }

      // Если ошибка не возникла, можно переходить на другой контакт
      if(string.IsNullOrWhiteSpace(_errorProvider.GetError(_emailField)) &&
        _contactsListView.SelectedItems.Count > 0)
      {
        // With MultiSelect off at most one row is selected, so index 0 is the new selection.
        _current = _contactsListView.SelectedItems[0].Tag as EMailContact;
        _emailField.Text = _current.EMail;
        _nameField.Text = _current.Name;
        _organizationField.Text = _current.Organization;
      }
    }

    /// <summary>
    /// Создание нового контакта
    /// </summary>
    private void NewContactButtonClick(object sender, System.EventArgs e)
    {
      var contactsListItem = new ListViewItem();

      contactsListItem.SubItems.Add("");
      contactsListItem.SubItems.Add("");
      contactsListItem.SubItems.Add("");
      var newContact = new EMailContact();
      contactsListItem.Tag = newContact;
      Contacts.Add(newContact);

      _contactsListView.Items.Add(contactsListItem);

      // Selecting the new row raises SelectedIndexChanged, which writes back the previous contact
      // and loads the blank one into the fields.
      contactsListItem.Selected = true;
    }

    /// <summary>
    /// Когда изменяется email
    /// </summary>
    private void EmailFieldValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // An empty field is accepted and a non-empty one is checked by Utils.IsValidEmail. e.Cancel
      // is never set, so focus may leave an invalid field; the stored error is what blocks
      // selection changes and Save.
      if (!string.IsNullOrWhiteSpace(_emailField.Text))
      {
        if (!Utils.IsValidEmail(_emailField.Text))
        {
          _errorProvider.SetError(_emailField, "Введите верный E-Mail");
        }
        else
        {
          _errorProvider.Clear();
        }
      }
      else
      {
        _errorProvider.Clear();
      }
    }

    /// <summary>
    /// Нажатие "Сохранить"
    /// </summary>
    private void SaveButtonClick(object sender, System.EventArgs e)
    {
      // The contact on screen keeps its edits, as on a change of selection. While its address
      // shows an error nothing is saved and the window stays open.
      ContactsListViewSelectedIndexChanged(sender, e);
      if (!string.IsNullOrWhiteSpace(_errorProvider.GetError(_emailField)))
      {
        return;
      }

      // Rebuilt from the rows in display order, so rows removed with the remove button drop out
      // here and rows added with the new button are included.
      _contacts.Clear();
      foreach (ListViewItem item in _contactsListView.Items)
      {
        _contacts.Add(item.Tag as EMailContact);
      }
      
      // Добавление в общий список контактов
      EMailContact.Contacts.AddRange(_contacts);
      
      // Закрытие формы
      if (ReferenceEquals(null, _form))
      {
        // When _form is null the contacts have already been appended, but the window stays open.
        return;
      }

      Close();
    }

    /// <summary>
    /// Нажатие "Отмена"
    /// </summary>
    private void CancelButtonClick(object sender, System.EventArgs e)
    {
      // Nothing is appended to EMailContact.Contacts, and the caller sees an empty Contacts list.
      Contacts.Clear();

      if (ReferenceEquals(null, _form))
      {
        return;
      }

      Close();
    }

    /// <summary>
    /// Удалить контакт
    /// </summary>
    private void RemoveButtonClick(object sender, System.EventArgs e)
    {
      // The fields are cleared and _current is reset before removal, so the next selection change
      // writes these empty values into no contact.
      _current = null;
      _emailField.Clear();
      _nameField.Clear();
      _organizationField.Clear();

      if (_contactsListView.SelectedItems.Count > 0)
      {
        // Only the row is removed; its contact stays in Contacts until Save rebuilds that list
        // from the remaining rows.
        _contactsListView.Items.Remove(_contactsListView.SelectedItems[0]);
      }
    }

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
      components = new System.ComponentModel.Container();
      _emailLabel = new Label();
      _nameLabel = new Label();
      _organizationLabel = new Label();
      _organizationField = new TextBox();
      _nameField = new TextBox();
      _emailField = new TextBox();
      _saveButton = new Button();
      _cancelButton = new Button();
      _newContactButton = new Button();
      _contactsListView = new ListView();
      empty = new ColumnHeader();
      EMailCH = new ColumnHeader();
      NameCH = new ColumnHeader();
      OrganizationCH = new ColumnHeader();
      _errorProvider = new ErrorProvider(components);
      _removeButton = new Button();
      _tableLayoutPanel = new TableLayoutPanel();
      _topTableLayoutPanel = new TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)_errorProvider).BeginInit();
      _tableLayoutPanel.SuspendLayout();
      _topTableLayoutPanel.SuspendLayout();
      SuspendLayout();
      // 
      // _emailLabel
      // 
      _emailLabel.AutoSize = true;
      _emailLabel.Dock = DockStyle.Fill;
      _emailLabel.Location = new Point(3, 0);
      _emailLabel.Name = "_emailLabel";
      _emailLabel.Size = new Size(74, 29);
      _emailLabel.TabIndex = 1;
      _emailLabel.Text = "E-Mail";
      _emailLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // _nameLabel
      // 
      _nameLabel.AutoSize = true;
      _nameLabel.Dock = DockStyle.Fill;
      _nameLabel.Location = new Point(3, 29);
      _nameLabel.Name = "_nameLabel";
      _nameLabel.Size = new Size(74, 29);
      _nameLabel.TabIndex = 2;
      _nameLabel.Text = "Имя";
      _nameLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // _organizationLabel
      // 
      _organizationLabel.AutoSize = true;
      _organizationLabel.Dock = DockStyle.Fill;
      _organizationLabel.Location = new Point(3, 58);
      _organizationLabel.Name = "_organizationLabel";
      _organizationLabel.Size = new Size(74, 29);
      _organizationLabel.TabIndex = 3;
      _organizationLabel.Text = "Организация";
      _organizationLabel.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // _organizationField
      // 
      _organizationField.Dock = DockStyle.Fill;
      _organizationField.Location = new Point(83, 61);
      _organizationField.MinimumSize = new Size(170, 4);
      _organizationField.Name = "_organizationField";
      _organizationField.Size = new Size(171, 20);
      _organizationField.TabIndex = 2;
      // 
      // _nameField
      // 
      _nameField.Dock = DockStyle.Fill;
      _nameField.Location = new Point(83, 32);
      _nameField.MinimumSize = new Size(170, 4);
      _nameField.Name = "_nameField";
      _nameField.Size = new Size(171, 20);
      _nameField.TabIndex = 1;
      // 
      // _emailField
      // 
      _emailField.Dock = DockStyle.Fill;
      _emailField.Location = new Point(83, 3);
      _emailField.MinimumSize = new Size(170, 4);
      _emailField.Name = "_emailField";
      _emailField.Size = new Size(171, 20);
      _emailField.TabIndex = 0;
      // 
      // _saveButton
      // 
      _saveButton.AutoSize = true;
      _saveButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _saveButton.Dock = DockStyle.Fill;
      _saveButton.Location = new Point(326, 32);
      _saveButton.Name = "_saveButton";
      _saveButton.Size = new Size(70, 23);
      _saveButton.TabIndex = 4;
      _saveButton.Text = "Сохранить";
      _saveButton.UseVisualStyleBackColor = true;
      // 
      // _cancelButton
      // 
      _cancelButton.AutoSize = true;
      _cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _cancelButton.Dock = DockStyle.Fill;
      _cancelButton.Location = new Point(326, 61);
      _cancelButton.Name = "_cancelButton";
      _cancelButton.Size = new Size(70, 23);
      _cancelButton.TabIndex = 8;
      _cancelButton.TabStop = false;
      _cancelButton.Text = "Отмена";
      _cancelButton.UseVisualStyleBackColor = true;
      // 
      // _newContactButton
      // 
      _newContactButton.AutoSize = true;
      _newContactButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _newContactButton.Dock = DockStyle.Fill;
      _newContactButton.Location = new Point(326, 3);
      _newContactButton.Name = "_newContactButton";
      _newContactButton.Size = new Size(70, 23);
      _newContactButton.TabIndex = 9;
      _newContactButton.TabStop = false;
      _newContactButton.Text = "Новый";
      _newContactButton.UseVisualStyleBackColor = true;
      // 
      // _contactsListView
      // 
      _contactsListView.Columns.AddRange(new ColumnHeader[] { empty, EMailCH, NameCH, OrganizationCH });
      _contactsListView.Dock = DockStyle.Fill;
      _contactsListView.FullRowSelect = true;
      _contactsListView.Location = new Point(3, 90);
      _contactsListView.Margin = new Padding(3, 3, 4, 3);
      _contactsListView.MultiSelect = false;
      _contactsListView.Name = "_contactsListView";
      _contactsListView.Size = new Size(392, 150);
      _contactsListView.TabIndex = 10;
      _contactsListView.TabStop = false;
      _contactsListView.UseCompatibleStateImageBehavior = false;
      _contactsListView.View = View.Details;
      // 
      // empty
      // 
      empty.Text = "  ";
      empty.Width = 20;
      // 
      // EMailCH
      // 
      EMailCH.Text = "E-Mail";
      EMailCH.Width = 80;
      // 
      // NameCH
      // 
      NameCH.Text = "Имя";
      NameCH.Width = 100;
      // 
      // OrganizationCH
      // 
      OrganizationCH.Text = "Организация";
      OrganizationCH.Width = 120;
      // 
      // _errorProvider
      // 
      _errorProvider.ContainerControl = this;
      // 
      // _removeButton
      // 
      _removeButton.AutoSize = true;
      _removeButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _removeButton.Dock = DockStyle.Fill;
      _removeButton.Location = new Point(260, 61);
      _removeButton.Name = "_removeButton";
      _removeButton.Size = new Size(60, 23);
      _removeButton.TabIndex = 8;
      _removeButton.TabStop = false;
      _removeButton.Text = "Удалить";
      _removeButton.UseVisualStyleBackColor = true;
      // 
      // _tableLayoutPanel
      // 
      _tableLayoutPanel.AutoSize = true;
      _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _tableLayoutPanel.ColumnCount = 1;
      _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _tableLayoutPanel.Controls.Add(_contactsListView, 0, 1);
      _tableLayoutPanel.Controls.Add(_topTableLayoutPanel, 0, 0);
      _tableLayoutPanel.Dock = DockStyle.Fill;
      _tableLayoutPanel.Location = new Point(0, 0);
      _tableLayoutPanel.Margin = new Padding(0);
      _tableLayoutPanel.Name = "_tableLayoutPanel";
      _tableLayoutPanel.RowCount = 2;
      _tableLayoutPanel.RowStyles.Add(new RowStyle());
      _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      _tableLayoutPanel.Size = new Size(399, 243);
      _tableLayoutPanel.TabIndex = 11;
      // 
      // _topTableLayoutPanel
      // 
      _topTableLayoutPanel.AutoSize = true;
      _topTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _topTableLayoutPanel.ColumnCount = 4;
      _topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      _topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      _topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      _topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      _topTableLayoutPanel.Controls.Add(_emailLabel, 0, 0);
      _topTableLayoutPanel.Controls.Add(_removeButton, 2, 2);
      _topTableLayoutPanel.Controls.Add(_newContactButton, 3, 0);
      _topTableLayoutPanel.Controls.Add(_cancelButton, 3, 2);
      _topTableLayoutPanel.Controls.Add(_nameLabel, 0, 1);
      _topTableLayoutPanel.Controls.Add(_saveButton, 3, 1);
      _topTableLayoutPanel.Controls.Add(_organizationLabel, 0, 2);
      _topTableLayoutPanel.Controls.Add(_emailField, 1, 0);
      _topTableLayoutPanel.Controls.Add(_nameField, 1, 1);
      _topTableLayoutPanel.Controls.Add(_organizationField, 1, 2);
      _topTableLayoutPanel.Dock = DockStyle.Fill;
      _topTableLayoutPanel.Location = new Point(0, 0);
      _topTableLayoutPanel.Margin = new Padding(0);
      _topTableLayoutPanel.Name = "_topTableLayoutPanel";
      _topTableLayoutPanel.RowCount = 3;
      _topTableLayoutPanel.RowStyles.Add(new RowStyle());
      _topTableLayoutPanel.RowStyles.Add(new RowStyle());
      _topTableLayoutPanel.RowStyles.Add(new RowStyle());
      _topTableLayoutPanel.Size = new Size(399, 87);
      _topTableLayoutPanel.TabIndex = 11;
      // 
      // AddContactsWindow
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add(_tableLayoutPanel);
      Name = "AddToContactsForm";
      Size = new Size(399, 243);
      ((System.ComponentModel.ISupportInitialize)_errorProvider).EndInit();
      _tableLayoutPanel.ResumeLayout(false);
      _tableLayoutPanel.PerformLayout();
      _topTableLayoutPanel.ResumeLayout(false);
      _topTableLayoutPanel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
