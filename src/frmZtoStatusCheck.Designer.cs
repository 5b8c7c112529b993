namespace GetExpressStatus
{
    partial class frmZtoStatusCheck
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZtoStatusCheck));
            this.btnQuery = new System.Windows.Forms.Button();
            this.gridExpress = new System.Windows.Forms.DataGridView();
            this.ExpressNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.singName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SiteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operateUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnInport = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnExprot = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridExpress)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(702, 440);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // gridExpress
            // 
            this.gridExpress.AllowUserToAddRows = false;
            this.gridExpress.AllowUserToDeleteRows = false;
            this.gridExpress.AllowUserToOrderColumns = true;
            this.gridExpress.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridExpress.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ExpressNo,
            this.Status,
            this.singName,
            this.SiteName,
            this.LastTime,
            this.operateUser,
            this.Phone,
            this.StatusDesc});
            this.gridExpress.Location = new System.Drawing.Point(12, 12);
            this.gridExpress.Name = "gridExpress";
            this.gridExpress.RowHeadersVisible = false;
            this.gridExpress.RowTemplate.Height = 23;
            this.gridExpress.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridExpress.Size = new System.Drawing.Size(927, 422);
            this.gridExpress.TabIndex = 1;
            // 
            // ExpressNo
            // 
            this.ExpressNo.HeaderText = "快递单号";
            this.ExpressNo.Name = "ExpressNo";
            // 
            // Status
            // 
            this.Status.HeaderText = "当前状态";
            this.Status.Name = "Status";
            this.Status.Width = 80;
            // 
            // singName
            // 
            this.singName.HeaderText = "签收人";
            this.singName.Name = "singName";
            this.singName.Width = 80;
            // 
            // SiteName
            // 
            this.SiteName.HeaderText = "所在站点";
            this.SiteName.Name = "SiteName";
            // 
            // LastTime
            // 
            this.LastTime.HeaderText = "最后操作时间";
            this.LastTime.Name = "LastTime";
            this.LastTime.Width = 130;
            // 
            // operateUser
            // 
            this.operateUser.HeaderText = "操作员";
            this.operateUser.Name = "operateUser";
            // 
            // Phone
            // 
            this.Phone.HeaderText = "联系电话";
            this.Phone.Name = "Phone";
            // 
            // StatusDesc
            // 
            this.StatusDesc.HeaderText = "最新状态详情";
            this.StatusDesc.Name = "StatusDesc";
            this.StatusDesc.Width = 240;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(864, 440);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnInport
            // 
            this.btnInport.Location = new System.Drawing.Point(621, 440);
            this.btnInport.Name = "btnInport";
            this.btnInport.Size = new System.Drawing.Size(75, 23);
            this.btnInport.TabIndex = 3;
            this.btnInport.Text = "导入单号";
            this.btnInport.UseVisualStyleBackColor = true;
            this.btnInport.Click += new System.EventHandler(this.btnInport_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(540, 440);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "清除";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnExprot
            // 
            this.btnExprot.Location = new System.Drawing.Point(783, 440);
            this.btnExprot.Name = "btnExprot";
            this.btnExprot.Size = new System.Drawing.Size(75, 23);
            this.btnExprot.TabIndex = 5;
            this.btnExprot.Text = "导出";
            this.btnExprot.UseVisualStyleBackColor = true;
            this.btnExprot.Click += new System.EventHandler(this.btnExprot_Click);
            // 
            // frmZtoStatusCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(951, 468);
            this.Controls.Add(this.btnExprot);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnInport);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.gridExpress);
            this.Controls.Add(this.btnQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmZtoStatusCheck";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中通快递单状态查询-By J.Doe";
            this.Load += new System.EventHandler(this.frmZtoStatusCheck_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmZtoStatusCheck_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridExpress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.DataGridView gridExpress;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnInport;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnExprot;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExpressNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn singName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SiteName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn operateUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusDesc;
    }
}
