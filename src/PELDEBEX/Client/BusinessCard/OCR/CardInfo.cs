/*
 * Holds the state of one scanned card: the paths of its front image, back image and XML file, an
 * optional scan object, a change flag, a map of recognized fields keyed by record type, and a
 * CardDetail used for display. Callers read and write fields through the indexer and check for
 * them with Contains. IfPhoto and ToString are both passed through to the current CardDetail.
 * DeleteFiles removes the three files from disk and forgets their paths, while ResetFields empties
 * only the field map.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using PELDEBEX.Library.BaseTabControl;
using PELDEBEX.Library.CommonLibrary.Property;
using PELDEBEX.Library.CommonLibrary.Access;
using PELDEBEX.Client.Framework.Property;
using PELDEBEX.Client.Property;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Scan;

namespace PELDEBEX.Client.BusinessCard.OCR {
    public sealed class CardInfo {
        public const int MaxAddrCount = 10;
        public const int MaxEmailCount = 10;
        public const int MaxFaxCount = 10;
        public const int MaxTelCount = 10;

        private string pathImgBack;
        private string pathImgFront;
        private string pathXml;

        private PELDEBEX.ServerCluster.Scan.Scan m_scan;

        /// <summary>
        /// xml是否编辑过
        /// </summary>
        private bool m_xmlIfInfoChanged = false;

        /// <summary>
        /// 信息
        /// </summary>
        private readonly IDictionary<CardRecordType, string> fieldsEx = new Dictionary<CardRecordType, string>();

        /// <summary>
        /// 相当于CardDetail中的显示字段
        /// </summary>
        private CardDetail m_cardDetail = new CardDetail();

        public CardInfo() { }

        public CardInfo(string fileName) { this.pathImgFront = fileName; }

        public CardInfo(string fileName, PELDEBEX.ServerCluster.Scan.Scan scan) {
            this.pathImgFront = fileName;
            this.m_scan = scan;
        }

        /// <summary>
        /// The getter throws KeyNotFoundException for a record type that was never set, so call
        /// Contains first. The setter adds the key or overwrites its value.
        /// </summary>
        public string this[CardRecordType record] {
            get { return this.fieldsEx[record]; }
            set { this.fieldsEx[record] = value; }
        }

        public string PathImgFront {
            get { return this.pathImgFront; }
            set { this.pathImgFront = value; }
        }

        public string PathImgBack {
            get { return this.pathImgBack; }
            set { this.pathImgBack = value; }
        }

        /// <summary>
        /// Reads and writes the flag on whichever CardDetail is currently assigned. Replacing
        /// CardDetail therefore changes what this returns, and a null CardDetail makes both
        /// accessors throw.
        /// </summary>
        public bool IfPhoto {
            get { return m_cardDetail.IfPhoto; }
            set { this.m_cardDetail.IfPhoto = value; }
        }

        public CardDetail CardDetail {
            get { return this.m_cardDetail; }
            set { this.m_cardDetail = value; }
        }

        public PELDEBEX.ServerCluster.Scan.Scan Scan {
            get { return this.m_scan; }
            set { this.m_scan = value; }
        }

        public string PathXml {
            get { return this.pathXml; }
            set { this.pathXml = value; }
        }

        /// <summary>
        /// Only stored here: writing fields through the indexer does not set it, so callers must
        /// raise it themselves.
        /// </summary>
        public bool IfInfoChanged {
            get { return this.m_xmlIfInfoChanged; }
            set { this.m_xmlIfInfoChanged = value; }
        }

        /// <summary>
        /// 判断信息中是否存在某个属性
        /// </summary>
        public bool Contains(CardRecordType cardRecordType) {
            return this.fieldsEx.ContainsKey(cardRecordType);
        }

        /// <summary>
        /// Paths, scan, CardDetail and the change flag are left untouched.
        /// </summary>
        public void ResetFields() { this.fieldsEx.Clear(); }

        /// <summary>
        /// 删除相关文件
        /// </summary>
        public void DeleteFiles() {
            // Each path is set to null right after its delete, so the card no longer points at
            // removed files and a second call has no paths left to delete.
            Disk.SafeDelete(this.pathImgFront);
            this.pathImgFront = null;
            Disk.SafeDelete(this.pathImgBack);
            this.pathImgBack = null;
            Disk.SafeDelete(this.pathXml);
            this.pathXml = null;
        }

        public override string ToString() {
            return this.m_cardDetail.ToString();
        }
    }
}
