/*
 * Shows a startup window that runs registered groups of startup tasks on a background thread,
 * lists their progress, and then builds the main form. Groups go through AddTasks into
 * _tasksSequentialExecutionList, and each task goes into _tasks with its list row. When the form
 * is first shown, it adds a display row for creating the main form and calls StartLoad. StartLoad
 * runs every group in order on one thread. Each task's Complete event checks whether all tasks are
 * done, and then OnAllTaskComplete times the load, creates MainForm and closes this window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using BaseCommonLibrary;

using ZENDALOR;

using ControlsAndWindows.Common;

namespace ControlsAndWindows
{
	public class StartupForm : Form, IVisualStyle
	{
		/// <summary>
		/// Set in StartLoad and OnAllTaskComplete; their UTC difference becomes the execution time
		/// shown on the main-form row.
		/// </summary>
		private DateTime	_begin;
		private DateTime	_end;

		private	MainForm	_mainForm;
		/// <summary>
		/// Display-only row created in the Shown handler; it is never added to _tasks, so it does
		/// not count when OnTaskComplete checks for completion.
		/// </summary>
		private	StartupTaskLVI	_createMainFormTask;

		private readonly List<StartupTask>			_tasks					= new List<StartupTask>();
		/// <summary>
		/// Each group runs whole and in insertion order on the single loader thread.
		/// </summary>
		private readonly List<StartupTasks>			_tasksSequentialExecutionList	= new List<StartupTasks>();
		private readonly ImageList					_imageList;

		private IContainer			components;
		private ListView			_listView;
		private ColumnHeader		_imageCH;
		private ColumnHeader		_loadDataCH;
		private ColumnHeader		_loadingStateCH;
		private PictureBox			_pictureBox;
		private Label				_armNameLabel;
		private LinkLabel			_linkLabel;
		private Label				_companyLabel;
		private TableLayoutPanel	_topTableLayoutPanel;
		private TableLayoutPanel	_tableLayoutPanel;
		private ColumnHeader		_executionTime;

		#region Конструктор

		/// <summary>
		/// Создает экземпляр класса StartupForm с заданными параметрами.
		/// </summary>
		public StartupForm()
		{
			InitializeComponent();

			// In the designer the constructor stops after building controls, so it never reads
			// Arm.Current or resources.
			if (DesignMode)
                return;

			//	-----
			MaximizeBox	= false;
			MinimizeBox	= false;
			ControlBox	= false;
			Text		= "Старт " + Arm.Current.AppName;

			_pictureBox.BackgroundImage		= Resources.AllImages["Logotype.png"];
			_armNameLabel.Text				= Arm.Current.AppName;
			_companyLabel.Text				= "ООО \"Компания-разработчик\"";
			_linkLabel.Text					= "www.vendor-support.example";

			_imageList	= new ImageList();
			_imageList.Images.Add("NotStarted",	Resources.CBUnchecked);
			_imageList.Images.Add("Working",	Resources.AllImages["load.png"]);
			_imageList.Images.Add("Completed",	Resources.CBChecked);
			_listView.SmallImageList	= _imageList;

			// Adds 50 pixels to the height set by InitializeComponent (client area 534x511).
			Size	= new Size(Size.Width, Size.Height + 50);

			#region test
			// Centers the form by hand within the primary working area. Example: a 2560-wide area
			// uses half, 1280, so a 600-wide form gets x = (1280 - 600) / 2 = 340.
			if (RunSettings.Linux)
			{
				var workingArea	= System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
				var workAreaWidthPercent	= Screen.PrimaryScreen.WorkingArea.Width > 1920 ? 0.5 : 1;
				var screenWidth	= (int)(workingArea.Width * workAreaWidthPercent);
				var screenHeight= Screen.PrimaryScreen.WorkingArea.Height;
				StartPosition	= FormStartPosition.Manual;
				Location		= new Point((screenWidth - Width) / 2, (screenHeight - Height) / 2);
			}
			#endregion

			InitializeEvents();
		}

		/// <summary>
		/// Создает экземпляр класса StartupForm с заданными параметрами.
		/// </summary>
		/// <param name="tasksList">Список задач, которые нужно выполнить.</param>
		public StartupForm(List<StartupTasks> tasksList)
			: this()
		{
			AddTasks(tasksList);
		}

		#endregion
		#region InitializeEvents
		/// <summary>
		/// Инициализирует обработчики событий формы.
		/// </summary>
		private void InitializeEvents()
		{
			Load	+= (s, e) =>
					   {
							VisualStyle.Apply(this);
					   };

			// Runs once, on first display, so the list is visible before loading starts. The
			// main-form row must exist before StartLoad, because OnAllTaskComplete writes to it.
			Shown	+= (s, e) =>
					   {
						_createMainFormTask	= new StartupTaskLVI(t => {}, "Создание главной формы", "");
						_listView.Items.Add(_createMainFormTask.ListViewItem);
						_createMainFormTask.State	= "Ожидание данных";
						// Lets the new row paint before StartLoad begins.
						Application.DoEvents();

                        StartLoad();
					};

			_linkLabel.LinkClicked	+= OnLinkLabelLinkClicked;
		}
		#endregion
		#region public MainForm MainForm
		/// <summary>
		/// Главная форма АРМ.
		/// </summary>
		public MainForm	MainForm
		{
			get { return _mainForm; }
		}
		#endregion
		#region public void AddTasks
		/// <summary>
		/// Добавляет группу последовательно выполняемых задач, выполняющихся в отдельном потоке,<br/>
		/// и отображаемых полностью в диалоге отдного потока.<br/>
		/// Загружаемые данные в дальнейшем должны содержаться в <see cref="Arm.ArmData"/>
		/// </summary>
		/// <param name="tasks">Группа задач.</param>
		public void AddTasks(StartupTasks tasks)
		{
			// A null or empty group is not registered, so it never reaches the loader thread.
			if (ReferenceEquals(null, tasks) || tasks.Tasks.Count == 0)
				return;

			_tasksSequentialExecutionList.Add(tasks);
			for (int j = 0; j < tasks.Tasks.Count; j++)
				AddTask(tasks.Tasks[j]);
		}
		#endregion
		#region public void AddTasks
		/// <summary>
		/// Добавляет группы последовательностей последовательно выполняемых задач, выполняющихся в отдельном потоке,<br/>
		/// и отображаемых полностью в диалоге отдного потока.<br/>
		/// Загружаемые данные в дальнейшем должны содержаться в <see cref="Arm.ArmData"/>
		/// </summary>
		/// <param name="tasksList">Группа групп последовательностей задач.</param>
		public void AddTasks(List<StartupTasks> tasksList)
		{
			for (int j = 0; j < tasksList.Count; j++)
				AddTasks(tasksList[j]);
		}

		#endregion
		#region private void AddTask
		/// <summary>
		/// Добавляет задачу, которую нужно выполнить.
		/// </summary>
		/// <param name="task">Задача.</param>
		private void AddTask(StartupTask task)
		{
			// Skips null tasks, tasks that ContainsByRE finds already in the list, and tasks that
			// have left the NotStarted state, so each task subscribes to Complete only once.
			if (ReferenceEquals(null, task) || _tasks.ContainsByRE(task) || task.TaskState != TaskState.NotStarted)
				return;
			_tasks.Add(task);
			task.Complete	+= OnTaskComplete;
			// Only StartupTaskLVI tasks get a visible row; other tasks are still tracked for
			// completion.
			if (task is StartupTaskLVI)
				_listView.Items.Add((task as StartupTaskLVI).ListViewItem);
		}
		#endregion
		#region private void OnTaskComplete
		/// <summary>
		/// Обработчик события выполнения задачи.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Параметры события.</param>
		private void OnTaskComplete(object sender, EventArgs e)
		{
			// Find returns null only when every tracked task is Completed; the finishing step is
			// then passed to GuiUtils.BeginInvoke with this form.
			if (ReferenceEquals(null, _tasks.Find(t => t.TaskState != TaskState.Completed)))
				ControlsAndWindows.Common.GuiUtils.BeginInvoke(this, OnAllTaskComplete, false);
		}
		#endregion

		#region private void StartLoad
		/// <summary>
		/// Начинает загрузку.
		/// </summary>
		private void StartLoad()
        {
        	_begin	= DateTime.UtcNow;
			// With no groups, the form finishes at once on the calling thread, without starting a
			// loader thread.
			if (_tasksSequentialExecutionList.Count == 0)
			{
				OnAllTaskComplete();
				return;
			}

			//	В потоке выполняет загрузку данных.
			var thread			= new Thread(() =>
			{
				for (int i = 0; i < _tasksSequentialExecutionList.Count; i++)
					_tasksSequentialExecutionList[i].ExecuteTasks();
			})
									  {
        								// As a background thread it does not keep the process
        								// alive after the UI exits.
        								IsBackground	= true,
                                        Name			= IdManager.Common.GetId("StartupForm.ExecuteTasks"),
                                      };
			thread.Start();
        }
		#endregion
        #region private void OnAllTaskComplete
		/// <summary>
		/// Вызывается после завершения выполнения группы задач.
		/// Создает главную форму.
		/// </summary>
		private void OnAllTaskComplete()
        {
			_end									= DateTime.UtcNow;
			// Covers everything from StartLoad up to now, including time spent waiting in the
			// queue.
			_createMainFormTask.ExecuteTime			= _end - _begin;
			_createMainFormTask.State				= "Создание";
			// Repaints the "Создание" state before the MainForm constructor runs on this thread.
			Application.DoEvents();

			//	Создаем главную форму.
			_mainForm								= new MainForm();

			_createMainFormTask.BeginUpdate();
			_createMainFormTask.TaskState			= TaskState.Completed;
			_createMainFormTask.State				= "Завершено";
			_createMainFormTask.EndUpdate();
			Application.DoEvents();

            // The caller reads the built form through MainForm after this window closes.
            Close();
		}
		#endregion

		#region private void OnLinkLabelLinkClicked
		/// <summary>
		/// Обработчик события нажатия Web-ссылки на сайт.
		/// </summary>
		/// <param name="sender">Отправитель.</param>
		/// <param name="e">Параметры события.</param>
		private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the text assigned to the label in the constructor as the target.
			System.Diagnostics.Process.Start((sender as LinkLabel).Text);
			Application.DoEvents();
		}
		#endregion

		#region IVisualStyle Members
		/// <summary>
		/// Returns true, and ApplyVisualStyle does nothing, so this form reports that it defines
		/// its own visual style.
		/// </summary>
		public virtual bool	ItselfDefinesTheVisualStyle
		{
			get { return true; }
		}
		public virtual void	ApplyVisualStyle()
		{
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region InitializeComponent
		private void InitializeComponent()
		{
			_listView				= new ListView();
			_imageCH				= new ColumnHeader();
			_loadDataCH				= new ColumnHeader();
			_loadingStateCH			= new ColumnHeader();
			_executionTime			= new ColumnHeader();
			_pictureBox				= new PictureBox();
			_armNameLabel			= new Label();
			_linkLabel				= new LinkLabel();
			_companyLabel			= new Label();
			_topTableLayoutPanel	= new TableLayoutPanel();
			_tableLayoutPanel		= new TableLayoutPanel();
			((ISupportInitialize)_pictureBox).BeginInit();
			_topTableLayoutPanel.SuspendLayout();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			//
			// _listView
			//
			_listView.Columns.AddRange(new[] { _imageCH, _loadDataCH, _loadingStateCH, _executionTime });
			_listView.Dock							= DockStyle.Fill;
			_listView.FullRowSelect					= true;
			_listView.Location						= new Point(3, 131);
			_listView.Name							= "_listView";
			_listView.Size							= new Size(528, 377);
			_listView.TabIndex						= 0;
			_listView.UseCompatibleStateImageBehavior	= false;
			_listView.View							= View.Details;
			//
			// _imageCH
			//
			_imageCH.Text			= "";
			_imageCH.Width			= 25;
			//
			// _loadDataCH
			//
			_loadDataCH.Text		= "Данные";
			_loadDataCH.Width		= 280;
			//
			// _loadingStateCH
			//
			_loadingStateCH.Text	= "Состояние";
			_loadingStateCH.Width	= 125;
			//
			// _executionTime
			//
			_executionTime.Text		= "";
			_executionTime.Width	= 65;
			//
			// _pictureBox
			//
			_pictureBox.BackgroundImageLayout	= ImageLayout.Zoom;
			_pictureBox.Location				= new Point(0, 0);
			_pictureBox.Margin					= new Padding(0);
			_pictureBox.Name					= "_pictureBox";
			_topTableLayoutPanel.SetRowSpan(_pictureBox, 3);
			_pictureBox.Size					= new Size(128, 128);
			_pictureBox.TabIndex				= 1;
			_pictureBox.TabStop					= false;
			//
			// _armNameLabel
			//
			_armNameLabel.Dock			= DockStyle.Fill;
			_armNameLabel.Font			= new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, 204);
			_armNameLabel.Location		= new Point(131, 6);
			_armNameLabel.Margin		= new Padding(3, 6, 3, 6);
			_armNameLabel.Name			= "_armNameLabel";
			_armNameLabel.Size			= new Size(400, 18);
			_armNameLabel.TabIndex		= 2;
			_armNameLabel.Text			= "АРМ";
			_armNameLabel.TextAlign		= ContentAlignment.MiddleCenter;
			//
			// _linkLabel
			//
			_linkLabel.Anchor			= AnchorStyles.Right;
			_linkLabel.AutoSize			= true;
			_linkLabel.Font				= new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
			_linkLabel.Location			= new Point(339, 112);
			_linkLabel.Name				= "_linkLabel";
			_linkLabel.Size				= new Size(192, 16);
			_linkLabel.TabIndex			= 3;
			_linkLabel.TabStop			= true;
			_linkLabel.Text				= "www.портал поддержки.ru";
			//
			// _companyLabel
			//
			_companyLabel.Dock			= DockStyle.Fill;
			_companyLabel.Font			= new Font("Arial", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 204);
			_companyLabel.Location		= new Point(131, 30);
			_companyLabel.Name			= "_companyLabel";
			_companyLabel.Size			= new Size(400, 82);
			_companyLabel.TabIndex		= 2;
			_companyLabel.Text			= "ООО \"Компания-разработчик\"";
			_companyLabel.TextAlign		= ContentAlignment.MiddleCenter;
			//
			// _topTableLayoutPanel
			//
			_topTableLayoutPanel.ColumnCount	= 2;
			_topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			_topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_topTableLayoutPanel.Controls.Add(_pictureBox, 0, 0);
			_topTableLayoutPanel.Controls.Add(_linkLabel, 1, 2);
			_topTableLayoutPanel.Controls.Add(_armNameLabel, 1, 0);
			_topTableLayoutPanel.Controls.Add(_companyLabel, 1, 1);
			_topTableLayoutPanel.Dock			= DockStyle.Fill;
			_topTableLayoutPanel.Location		= new Point(0, 0);
			_topTableLayoutPanel.Margin			= new Padding(0);
			_topTableLayoutPanel.Name			= "_topTableLayoutPanel";
			_topTableLayoutPanel.RowCount		= 3;
			_topTableLayoutPanel.RowStyles.Add(new RowStyle());
			_topTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_topTableLayoutPanel.RowStyles.Add(new RowStyle());
			_topTableLayoutPanel.Size			= new Size(534, 128);
			_topTableLayoutPanel.TabIndex		= 4;
			//
			// _tableLayoutPanel
			//
			_tableLayoutPanel.AutoSize			= true;
			_tableLayoutPanel.AutoSizeMode		= AutoSizeMode.GrowAndShrink;
			_tableLayoutPanel.ColumnCount		= 1;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_listView, 0, 1);
			_tableLayoutPanel.Controls.Add(_topTableLayoutPanel, 0, 0);
			_tableLayoutPanel.Dock				= DockStyle.Fill;
			_tableLayoutPanel.Location			= new Point(0, 0);
			_tableLayoutPanel.Margin			= new Padding(0);
			_tableLayoutPanel.Name				= "_tableLayoutPanel";
			_tableLayoutPanel.RowCount			= 2;
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 128F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Size				= new Size(534, 511);
			_tableLayoutPanel.TabIndex			= 5;
			//
			// StartupForm
			//
			AutoScaleDimensions	= new SizeF(6F, 13F);
			AutoScaleMode		= AutoScaleMode.Font;
			ClientSize			= new Size(534, 511);
			ControlBox			= false;
			Controls.Add(_tableLayoutPanel);
			FormBorderStyle		= FormBorderStyle.SizableToolWindow;
			Name				= "StartupForm";
			StartPosition		= FormStartPosition.CenterScreen;
			Text				= "Загрузка данных";
			TopMost				= true;
			((ISupportInitialize)_pictureBox).EndInit();
			_topTableLayoutPanel.ResumeLayout(false);
			_topTableLayoutPanel.PerformLayout();
			_tableLayoutPanel.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
