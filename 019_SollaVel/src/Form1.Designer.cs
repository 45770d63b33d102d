namespace SollaVel
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bready = new System.Windows.Forms.Button();
			this.l00 = new System.Windows.Forms.Label();
			this.bdel = new System.Windows.Forms.Button();
			this.l0 = new System.Windows.Forms.Label();
			this.bbegin = new System.Windows.Forms.Button();
			this.l33 = new System.Windows.Forms.Label();
			this.l3 = new System.Windows.Forms.Label();
			this.l22 = new System.Windows.Forms.Label();
			this.l2 = new System.Windows.Forms.Label();
			this.l11 = new System.Windows.Forms.Label();
			this.l1 = new System.Windows.Forms.Label();
			this.ldiagn = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bready);
			this.groupBox1.Controls.Add(this.l00);
			this.groupBox1.Controls.Add(this.bdel);
			this.groupBox1.Controls.Add(this.l0);
			this.groupBox1.Controls.Add(this.bbegin);
			this.groupBox1.Controls.Add(this.l33);
			this.groupBox1.Controls.Add(this.l3);
			this.groupBox1.Controls.Add(this.l22);
			this.groupBox1.Controls.Add(this.l2);
			this.groupBox1.Controls.Add(this.l11);
			this.groupBox1.Controls.Add(this.l1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(817, 472);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Перечень работ и ход их выполнения ";
			this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			// 
			// bready
			// 
			this.bready.Enabled = false;
			this.bready.Location = new System.Drawing.Point(742, 421);
			this.bready.Name = "bready";
			this.bready.Size = new System.Drawing.Size(75, 23);
			this.bready.TabIndex = 4;
			this.bready.Text = "Готово";
			this.bready.UseVisualStyleBackColor = true;
			this.bready.Visible = false;
			this.bready.Click += new System.EventHandler(this.bready_Click);
			// 
			// l00
			// 
			this.l00.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.l00.Location = new System.Drawing.Point(433, 63);
			this.l00.Name = "l00";
			this.l00.Size = new System.Drawing.Size(145, 20);
			this.l00.TabIndex = 7;
			// 
			// bdel
			// 
			this.bdel.Location = new System.Drawing.Point(123, 394);
			this.bdel.Name = "bdel";
			this.bdel.Size = new System.Drawing.Size(86, 50);
			this.bdel.TabIndex = 3;
			this.bdel.Text = "Удалить таблицы";
			this.bdel.UseVisualStyleBackColor = true;
			this.bdel.Click += new System.EventHandler(this.bdel_Click);
			// 
			// l0
			// 
			this.l0.Location = new System.Drawing.Point(31, 66);
			this.l0.Name = "l0";
			this.l0.Size = new System.Drawing.Size(350, 20);
			this.l0.TabIndex = 6;
			this.l0.Text = "1, Выделение разделов АРИНК из общего файла";
			// 
			// bbegin
			// 
			this.bbegin.Location = new System.Drawing.Point(3, 394);
			this.bbegin.Name = "bbegin";
			this.bbegin.Size = new System.Drawing.Size(75, 50);
			this.bbegin.TabIndex = 1;
			this.bbegin.Text = "Начать";
			this.bbegin.UseVisualStyleBackColor = true;
			this.bbegin.Click += new System.EventHandler(this.bbegin_Click);
			// 
			// l33
			// 
			this.l33.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.l33.Location = new System.Drawing.Point(433, 213);
			this.l33.Name = "l33";
			this.l33.Size = new System.Drawing.Size(145, 20);
			this.l33.TabIndex = 5;
			// 
			// l3
			// 
			this.l3.Location = new System.Drawing.Point(31, 216);
			this.l3.Name = "l3";
			this.l3.Size = new System.Drawing.Size(350, 20);
			this.l3.TabIndex = 4;
			this.l3.Text = "4, Заполнение  таблиц  БД данными";
			// 
			// l22
			// 
			this.l22.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.l22.Location = new System.Drawing.Point(433, 163);
			this.l22.Name = "l22";
			this.l22.Size = new System.Drawing.Size(145, 20);
			this.l22.TabIndex = 3;
			// 
			// l2
			// 
			this.l2.Location = new System.Drawing.Point(31, 166);
			this.l2.Name = "l2";
			this.l2.Size = new System.Drawing.Size(350, 20);
			this.l2.TabIndex = 2;
			this.l2.Text = "3, Создание таблиц в БД";
			// 
			// l11
			// 
			this.l11.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.l11.Location = new System.Drawing.Point(433, 113);
			this.l11.Name = "l11";
			this.l11.Size = new System.Drawing.Size(145, 20);
			this.l11.TabIndex = 1;
			// 
			// l1
			// 
			this.l1.Location = new System.Drawing.Point(31, 116);
			this.l1.Name = "l1";
			this.l1.Size = new System.Drawing.Size(350, 20);
			this.l1.TabIndex = 0;
			this.l1.Text = "2, Распаковка файлов разделов АРИНК ";
			// 
			// ldiagn
			// 
			this.ldiagn.BackColor = System.Drawing.Color.LightGray;
			this.ldiagn.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ldiagn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.ldiagn.Location = new System.Drawing.Point(0, 447);
			this.ldiagn.Name = "ldiagn";
			this.ldiagn.Size = new System.Drawing.Size(817, 25);
			this.ldiagn.TabIndex = 2;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(817, 472);
			this.Controls.Add(this.ldiagn);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form1";
			this.Text = "Формирование данных АРИНК в БД МДП";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label l1;
		private System.Windows.Forms.Label l11;
		private System.Windows.Forms.Button bbegin;
		private System.Windows.Forms.Label l22;
		private System.Windows.Forms.Label l2;
		private System.Windows.Forms.Label l33;
		private System.Windows.Forms.Label l3;
		private System.Windows.Forms.Label ldiagn;
		private System.Windows.Forms.Button bdel;
		private System.Windows.Forms.Button bready;
		private System.Windows.Forms.Label l0;
		private System.Windows.Forms.Label l00;
		private System.Data.DataSet zenteNor;
	}
}
