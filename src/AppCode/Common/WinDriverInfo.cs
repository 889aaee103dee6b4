/*
 * Reads Windows logical-disk data through WMI (the Win32_LogicalDisk class) and turns it into
 * display text. IsHardDisk finds the disk whose name matches the root of PubShare.AppPath and
 * checks whether its drive type code is 3. GetDriverInfo builds one DriverEntity per disk and
 * passes the raw byte counts for total size and free space through computeGbMbKb, which turns them
 * into unit-suffixed strings. Each query method creates and disposes its own searcher, so no state
 * is shared between calls.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;//引用这个命名空间
 

namespace Com.TELMEBEX.AppCode.Common
{
    public class WinDriverInfo
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WinDriverInfo()
        {
        }

        /// <summary>
        /// 判断当前路径是硬盘
        /// </summary>
        /// <returns></returns>
        public static bool IsHardDisk()
        {
            // Starts as true, so when no disk name matches the root, the method still reports a
            // hard disk.
            bool ishd = true;
            DirectoryInfo dd = new DirectoryInfo(PubShare.AppPath);
            // Strips the colon and backslash so the root matches WMI's Name after its colon is
            // removed. For example, "C:\" becomes "C", which matches "C:" from WMI.
            string rootPath= dd.Root.ToString().Replace(":", "").Replace("\\", "");

            SelectQuery selectquery = new SelectQuery("select * from win32_logicaldisk");
            ManagementObjectSearcher worker = new ManagementObjectSearcher(selectquery);
            foreach (ManagementObject moReturn in worker.Get())
            {
                try
                {
                    //驱动器名
                    string str = moReturn["Name"].ToString().Replace(":", "");
                    //驱动器类型
                    string drivertype = moReturn["DriveType"].ToString();
                    // Both sides are upper-cased, so drive letters match whatever their case.
                    if (rootPath.ToUpper().Equals(str.ToUpper()))
                    {
                        // Win32_LogicalDisk uses DriveType 3 for a local disk. The loop stops at
                        // the first match.
                        ishd = drivertype.Equals("3");//磁盘类型是硬盘
                        break;
                    }
                }
                catch
                {
                    // A disk whose Name or DriveType cannot be read sets true, and the loop then
                    // moves on to the next disk. A later matching disk can still overwrite this
                    // value.
                    ishd = true;
                }
            }
            if (worker != null)
                worker.Dispose();
            return ishd;
        }
        /// <summary>
        /// 取磁盘信息
        /// </summary>
        /// <returns></returns>
        public List<DriverEntity> GetDriverInfo()
        {
            SelectQuery selectquery = new SelectQuery("select * from win32_logicaldisk");
            ManagementObjectSearcher worker = new ManagementObjectSearcher(selectquery);
            List<DriverEntity> list = new List<DriverEntity>();
            // Adds one entry per disk, in the order WMI returns them.
            foreach (ManagementObject moReturn in worker.Get())
            {
                // Name is read outside any try block, so an exception there ends the whole call
                // rather than filling in placeholder text.
                DriverEntity drive = new DriverEntity();
                ///驱动器名
                drive.Name = moReturn["Name"].ToString();
                // VolumeName can be null, for example on a drive with no media, and ToString then
                // throws. The catch stores placeholder text instead.
                try
                {
                    ///卷标名
                    drive.VolumeName = moReturn["VolumeName"].ToString();
                }
                catch
                {
                    drive.VolumeName = "设备未准备好";
                }
                try
                {
                    ///驱动器类型
                    string drivertype = moReturn["DriveType"].ToString();
                    drive.DriveType = drivertype;
                    // Maps WMI codes 0 to 6 to display names. Any other code leaves DriveName
                    // null, while DriveType still holds the raw code.
                    switch (drivertype)
                    {
                        case "0":
                            drive.DriveName = "未知设备";
                            break;
                        case "1":
                            drive.DriveName = "未分区";
                            break;
                        case "2":
                            drive.DriveName = "可移动磁盘";
                            break;
                        case "3":
                            drive.DriveName = "硬盘";
                            break;
                        case "4":
                            drive.DriveName = "网络驱动器";
                            break;
                        case "5":
                            drive.DriveName = "光驱";
                            break;
                        case "6":
                            drive.DriveName = "内存磁盘";
                            break;
                    }
                }
                catch
                {
                    drive.DriveName = "未知类型";
                }
                // Size and FreeSpace are null on a drive that is not ready. The exception is
                // caught, and placeholder text is stored instead of a formatted number.
                try
                {
                    ///转换磁盘总容量
                    drive.Size = computeGbMbKb(moReturn["Size"].ToString());
                }
                catch
                {
                    drive.Size = "设备未准备好";
                }
                try
                {
                    ///转换磁盘可用空间
                    drive.FreeSpace = computeGbMbKb(moReturn["FreeSpace"].ToString());
                }
                catch
                {
                    drive.FreeSpace = "设备未准备好";
                }
                list.Add(drive);
                // Only clears the local variable; the list still holds the object.
                drive = null;
            }
            worker.Dispose();
            return list;
        }
        /// <summary>
        /// 格式化显示存储容量单位
        /// </summary>
        /// <param name="String_BigPhysical"></param>
        /// <returns></returns>
        string computeGbMbKb(string String_BigPhysical)
        {
            // Parsed with the current culture. WMI gives plain digit strings here.
            double BigPhysical = Convert.ToDouble(String_BigPhysical);
            // The invariant "N" format adds comma group separators and two decimals, so 1536 gives
            // "1,536.00".
            string strBigPhysical = BigPhysical.ToString("N", System.Globalization.CultureInfo.InvariantCulture);
            string[] strBP;
            // Stays "0" when the value has five or more commas, which means at least 10^15 bytes.
            string strKod = "0";
            // Splits the invariant "N" text on its comma group separators.
            strBP = strBigPhysical.Split(new char[] { ',' });	//以","分隔开；
            // The number of commas picks the unit, in steps of 1000. The two digits after the
            // point are the first two of the next group. For example, "1,536.00" gives "1.53 K",
            // and "500,107,862,016.00" splits into four parts, giving "500.10 G". With no commas,
            // the whole "512.00" is kept, followed by the byte unit.
            switch (strBP.GetUpperBound(0))
            {
                case 0:
                    strKod = strBP[0] + " 字节";
                    break;
                case 1:
                    strKod = strBP[0] + "." + strBP[1].Substring(0, 2) + " K";
                    break;
                case 2:
                    strKod = strBP[0] + "." + strBP[1].Substring(0, 2) + " M";
                    break;
                case 3:
                    strKod = strBP[0] + "." + strBP[1].Substring(0, 2) + " G";
                    break;
                case 4:
                    strKod = strBP[0] + "." + strBP[1].Substring(0, 2) + " T";
                    break;
            }
            return strKod;
        }
    }

    /// <summary>
    /// Holds display strings for one disk. DriveType keeps the raw WMI code, while DriveName holds
    /// its text. Size and FreeSpace are either formatted amounts or placeholder text.
    /// </summary>
    public class DriverEntity
    {
        /// <summary>
        /// 驱动器名
        /// </summary>
        private string _Name;
        /// <summary>
        /// 卷标名
        /// </summary>
        private string _VolumeName;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string VolumeName
        {
            get { return _VolumeName; }
            set { _VolumeName = value; }
        }
        /// <summary>
        /// 驱动器类型
        /// </summary>
        private string _DriveType;
        public string DriveType
        {
            get { return _DriveType; }
            set { _DriveType = value; }
        }
        /// <summary>
        /// 驱动器类型
        /// </summary>
        private string _DriveName;
        public string DriveName
        {
            get { return _DriveName; }
            set { _DriveName = value; }
        }
        /// <summary>
        /// 总容量
        /// </summary>
        private string _Size;
        public string Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
        /// <summary>
        /// 可用空间
        /// </summary>
        private string _FreeSpace;
        public string FreeSpace
        {
            get { return _FreeSpace; }
            set { _FreeSpace = value; }
        }
    }
}
