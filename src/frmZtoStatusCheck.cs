/*
 * Builds a list of waybill numbers from a text file or the clipboard, queries a gateway for each
 * one and shows the fields it returns in the grid, which can then be saved as CSV. Import, query
 * and export all work on the rows of gridExpress. A query leaves each row's number in place and
 * overwrites the other seven cells.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
namespace GetExpressStatus
{
    public partial class frmZtoStatusCheck : Form
    {

        public frmZtoStatusCheck()
        {
            InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {

            // Cell indices 0 to 7 follow the column order set in the designer. The buttons that
            // change the rows or start this loop again stay off while DoEvents runs inside it;
            // the focus then goes back to 查询, where Ctrl+V imports.
            btnQuery.Enabled = btnInport.Enabled = btnClear.Enabled = false;
            foreach (DataGridViewRow dgr in gridExpress.Rows)
            {
                Application.DoEvents();
                // Each row makes one blocking request, so the loop runs the rows one at a time.
                // Any field the response lacks comes back from Match.Value as an empty string, not
                // null.
                string html = GetExpressInfo(dgr.Cells[0].Value.ToString());
                string status = Regex.Match(html, "(?<=\"prescriptionStatus\":)\\d+").Value;
                // When prescriptionStatus is 4, the status cell shows 代收 and scanType is ignored.
                // Otherwise it shows the first scanType value found.
                dgr.Cells[1].Value = status != "4" ? Regex.Match(html, "(?<=\"scanType\":\")[^\"]+").Value : "代收";
                dgr.Cells[2].Value = Regex.Match(html, "(?<=\"signMan\":\")[^\"]+").Value;
                // The pattern takes the first "name" key anywhere in the response text, whichever
                // object it belongs to.
                dgr.Cells[3].Value = Regex.Match(html, "(?<=\"name\":\")[^\"]+").Value;//站点
                dgr.Cells[4].Value = Regex.Match(html, "(?<=\"scanDate\":\")[^\"]+").Value;//操作时间
                dgr.Cells[5].Value = Regex.Match(html, "(?<=\"operateUser\":\")[^\"]+").Value;//操作员
                dgr.Cells[6].Value = Regex.Match(html, "(?<=\"operateUserPhone\":\")[^\"]+").Value;
                dgr.Cells[7].Value = Regex.Match(html, "(?<=\"stateDescription\":\")[^\"]+").Value;
                dgr.Cells[7].ToolTipText = dgr.Cells[7].Value.ToString();
            }
            btnQuery.Enabled = btnInport.Enabled = btnClear.Enabled = true;
            btnQuery.Focus();
        }

        #region 获取应该状态
        string GetExpressInfo(string ExpressNO)
        {
            //单号url参数：https://hdgateway.zto.com/WayBill_GetDetail
            HttpHelper http = new HttpHelper();
            // If the WAYBILL_GATEWAY_URL environment variable is set, its value replaces the
            // default address. The number goes into the form body without encoding; numbers from
            // InportData are digits only.
            HttpItem item = new HttpItem()
            {
                URL = Environment.GetEnvironmentVariable("WAYBILL_GATEWAY_URL") ?? "https://hdgateway.zto.com/WayBill_GetDetail",//URL

                Method = "post",

                IsToLower = false,//得到的HTML代码是否转成小写
                Cookie = "",
                Referer = "https://www.zto.com/express/expressCheck.html",
                Postdata = "billCode=" + ExpressNO,
                Timeout = 100000,//连接超时时间
                ReadWriteTimeout = 30000,//写入Post数据超时时间
                UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/57.0.2987.98 Safari/537.36 LBBROWSER",
                ContentType = "application/x-www-form-urlencoded",
                Allowautoredirect = false,
                ProxyIp = "",
                ResultType = ResultType.String
            };

            HttpResult result = http.GetHtml(item);
            return result.Html;
        }
        #endregion

        private void btnInport_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.txt|*.txt";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                StreamReader sr = new StreamReader(ofd.FileName);
                // Splitting on the characters '\r' and '\n' separately handles CRLF, LF and CR
                // line ends. RemoveEmptyEntries drops the blank pieces, so "A\r\n\r\nB" gives
                // ["A","B"].
                string[] ExpressNoArray = sr.ReadToEnd().Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                sr.Close();
                InportData(ExpressNoArray);
            }
        }
        private void InportData(string[] Data)
        {
            foreach (string str in Data)
            {
                // Only the first 14 digits at the start of a line are kept, so "12345678901234
                // abc" gives "12345678901234". A line with fewer leading digits is skipped.
                // Duplicate numbers are added again.
                string ExpressNo = Regex.Match(str, "^\\d{14}").Value;
                if (ExpressNo.Length == 14)
                {
                    DataGridViewRow dgvr = new DataGridViewRow();
                    // The other seven cells start as empty strings, not null. This lets export
                    // call ToString on rows that were never queried.
                    dgvr.CreateCells(this.gridExpress, ExpressNo, "", "", "", "", "", "", "");
                    gridExpress.Rows.Add(dgvr);
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            gridExpress.Rows.Clear();
        }

        private void btnExprot_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "csv文件|*.csv";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("\"快递单号\",\"当前状态\",\"签收人\",\"所在站点\",\"最后操作时间\",\"操作员\",\"联系电话\",\"最新状态详情\"");
                foreach (DataGridViewRow dgvr in gridExpress.Rows)
                {
                    // The number is written with a leading apostrophe inside its quotes. The other
                    // seven values are written as they are.
                    sb.AppendFormat("\"'{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\"\r\n",
                        dgvr.Cells[0].Value.ToString(), dgvr.Cells[1].Value.ToString(), dgvr.Cells[2].Value.ToString(),
                        dgvr.Cells[3].Value.ToString(), dgvr.Cells[4].Value.ToString(), dgvr.Cells[5].Value.ToString(),
                        dgvr.Cells[6].Value.ToString(), dgvr.Cells[7].Value.ToString() );
                }
                // The second argument, false, overwrites any existing file. Encoding.UTF8 makes
                // StreamWriter write a byte-order mark first.
                StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.UTF8);
                sw.Write(sb.ToString());
                sw.Close();
                MessageBox.Show("数据导出成功");
            }
        }

       

        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void frmZtoStatusCheck_KeyDown(object sender, KeyEventArgs e)
        {
            // The check on btnInport.Enabled blocks pasting while a query is running.
            if (e.KeyData == (Keys.V | Keys.Control) && btnInport.Enabled)
            {
                try
                {
                    // If the clipboard holds no text, GetData returns null and ToString throws.
                    // The empty catch ignores that and any other error.
                    string[] ExpressNoArray = Clipboard.GetData(DataFormats.StringFormat).ToString().Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    InportData(ExpressNoArray);
                }
                catch
                { }
            }
        }

        private void frmZtoStatusCheck_Load(object sender, EventArgs e)
        {
            // Only the form's direct child controls get the handler, so Ctrl+V works whether focus
            // is on the grid or on a button.
            foreach (Control c in this.Controls)
            {
                c.KeyDown+=new KeyEventHandler(frmZtoStatusCheck_KeyDown);
            }
        }
    }
}
