using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace CentralServer.Utils
{
    /// <summary>
    /// Win32 API definitions required for performing low-level disk
    /// table and security sector functions.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Open access and share right for opening device functions.
        /// </summary>
        internal static uint GENERIC_READ = 0x80000000;

        /// <summary>
        /// Open access and share right for opening device functions.
        /// </summary>
        internal static uint GENERIC_WRITE = 0x40000000;

        /// <summary>
        /// Open access and share right for opening device functions.
        /// </summary>
        internal static uint FILE_SHARE_READ = 0x00000001;

        /// <summary>
        /// Open access and share right for opening device functions.
        /// </summary>
        internal static uint FILE_SHARE_WRITE = 0x00000002;

        /// <summary>
        /// Open access and share right for opening device functions.
        /// </summary>
        internal static uint OPEN_EXISTING = 3;

        /// <summary>
        /// Allows API calls to be made against device objects.
        /// </summary>
        /// <param name="lpFileName">
        /// The name of the file to be created or opened.
        /// </param>
        /// <param name="dwDesiredAccess">
        /// Read/Write access to the device.
        /// </param>
        /// <param name="dwShareMode">
        /// Shared access to the device (FILE_SHARE_READ & FILE_SHARE_WRITE)
        /// </param>
        /// <param name="SecurityAttributes">
        /// Unused here, null.
        /// </param>
        /// <param name="dwCreationDisposition"></param>
        /// <param name="dwFlagsAndAttributes"></param>
        /// <param name="hTemplateFile"></param>
        /// <returns>
        /// If the function succeeds, the return value is an open handle 
        /// to the specified file.
        /// 
        /// If the specified file exists before the function call and 
        /// dwCreationDisposition is CREATE_ALWAYS or OPEN_ALWAYS a call 
        /// to GetLastError returns ERROR_ALREADY_EXISTS (even though the 
        /// function has succeeded). 
        /// </returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, 
                   CallingConvention = CallingConvention.StdCall)]
        internal static extern SafeFileHandle CreateFile(
                string lpFileName, uint dwDesiredAccess, 
                uint dwShareMode, IntPtr SecurityAttributes, 
                uint dwCreationDisposition, uint dwFlagsAndAttributes, 
                IntPtr hTemplateFile);

        /// <summary>
        /// Send the supplied API IO code to the disk device with the supplied
        /// inBuffer (in) and outBuffer(out).
        /// </summary>
        /// <param name="hVol">
        /// The handle to the device.
        /// </param>
        /// <param name="controlCode">
        /// The IO code to mark the type of operation being performed.
        /// </param>
        /// <param name="inBuffer">
        /// The pass-in buffer of type ATA_PASS_THROUGH_EX_WITH_BUFFERS
        /// </param>
        /// <param name="inBufferSize">
        /// The size of the pass-in buffer in bytes.
        /// </param>
        /// <param name="outBuffer">
        /// The pass-out buffer of type ATA_PASS_THROUGH_EX_WITH_BUFFERS
        /// </param>
        /// <param name="outBufferSize">
        /// The size of the pass-out buffer in bytes.
        /// </param>
        /// <param name="bytesReturned">
        /// Not used (NULL).
        /// </param>
        /// <param name="overlapped">
        /// Not used (NULL).
        /// </param>
        /// <returns>
        /// If the operation succeeds, a true value is returned, otherwise false.
        /// </returns>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool DeviceIoControl(
                SafeFileHandle hVol, int controlCode,
                ATA_PASS_THROUGH_EX_WITH_BUFFERS inBuffer, int inBufferSize,
                ATA_PASS_THROUGH_EX_WITH_BUFFERS outBuffer, int outBufferSize,
                int bytesReturned, IntPtr overlapped);

        /// <summary>
        /// The structure representing the ATA command to be sent to the device.
        /// </summary>
        public struct ATA_PASS_THROUGH_EX
        {
            public Int16 Length;
            public Int16 AtaFlags;
            public Byte PathId;
            public Byte TargetId;
            public Byte Lun;
            public Byte ReservedAsUchar;
            public Int32 DataTransferLength;
            public Int32 TimeOutValue;
            public Int32 ReservedAsUlong;
            public IntPtr DataBufferOffset;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] PreviousTaskFile;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public Byte[] CurrentTaskFile;
        }

        /// <summary>
        /// Structure used to send and receive ATA passthrough IOs.
        /// </summary>
        public struct ATA_PASS_THROUGH_EX_WITH_BUFFERS
        {
            public ATA_PASS_THROUGH_EX Apt;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x200)]
            public byte[] Data;
        }

        /// <summary>
        /// Retrieves information about the file system and volume 
        /// associated with the specified root directory.
        /// </summary>
        /// <param name="PathName">
        /// The root directory of the volume to be described.
        /// </param>
        /// <param name="VolumeNameBuffer">
        /// Pass-in buffer for the drive or partition label.
        /// </param>
        /// <param name="VolumeNameSize">
        /// Size of the supplied label buffer.
        /// </param>
        /// <param name="VolumeSerialNumber">
        /// Pass-in buffer for the drive or partition serial number.
        /// </param>
        /// <param name="MaximumComponentLength">
        /// Pass-in buffer for the drive or partition maximum path length.
        /// </param>
        /// <param name="FileSystemFlags">
        /// Pass-in buffer for the flags that control the behavior of the
        /// file system.
        /// </param>
        /// <param name="FileSystemNameBuffer">
        /// The name of the file system (NTFS, FAT, etc)
        /// </param>
        /// <param name="FileSystemNameSize">
        /// Size of the file system name buffer.
        /// </param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        internal static extern long GetVolumeInformation(
            string PathName, 
            System.Text.StringBuilder VolumeNameBuffer, 
            UInt32 VolumeNameSize, 
            ref UInt32 VolumeSerialNumber, 
            ref UInt32 MaximumComponentLength, 
            ref UInt32 FileSystemFlags, 
            System.Text.StringBuilder FileSystemNameBuffer, 
            UInt32 FileSystemNameSize);

        /// <summary>
        /// Command codes sent to DeviceIoControl to request specific 
        /// information from the device.
        /// </summary>
        [Flags]
        public enum EIOControlCode : uint
        {
            // Storage
            StorageBase = 0x0000002d,
            StorageCheckVerify = (StorageBase << 16) | (1 << 14) | (0x0200 << 2) | (uint)EMethod.Buffered,
            StorageCheckVerify2 = (StorageBase << 16) | (0x0200 << 2) | (uint)EMethod.Buffered,
            StorageMediaRemoval = (StorageBase << 16) | (1 << 14) | (0x0201 << 2) | (uint)EMethod.Buffered,
            StorageEjectMedia = (StorageBase << 16) | (1 << 14) | (0x0202 << 2) | (uint)EMethod.Buffered,
            StorageLoadMedia = (StorageBase << 16) | (1 << 14) | (0x0203 << 2) | (uint)EMethod.Buffered,
            StorageLoadMedia2 = (StorageBase << 16) | (0x0203 << 2) | (uint)EMethod.Buffered,
            StorageReserve = (StorageBase << 16) | (1 << 14) | (0x0204 << 2) | (uint)EMethod.Buffered,
            StorageRelease = (StorageBase << 16) | (1 << 14) | (0x0205 << 2) | (uint)EMethod.Buffered,
            StorageFindNewDevices = (StorageBase << 16) | (1 << 14) | (0x0206 << 2) | (uint)EMethod.Buffered,
            StorageEjectionControl = (StorageBase << 16) | (0x0250 << 2) | (uint)EMethod.Buffered,
            StorageMcnControl = (StorageBase << 16) | (0x0251 << 2) | (uint)EMethod.Buffered,
            StorageGetMediaTypes = (StorageBase << 16) | (0x0300 << 2) | (uint)EMethod.Buffered,
            StorageGetMediaTypesEx = (StorageBase << 16) | (0x0301 << 2) | (uint)EMethod.Buffered,
            StorageResetBus = (StorageBase << 16) | (1 << 14) | (0x0400 << 2) | (uint)EMethod.Buffered,
            /// <summary>
            /// Resets a SCSI device by sending a Bus Device Reset message to that device.
            /// </summary>
            StorageResetDevice = (StorageBase << 16) | (1 << 14) | (0x0401 << 2) | (uint)EMethod.Buffered,
            StorageGetDeviceNumber = (StorageBase << 16) | (0x0420 << 2) | (uint)EMethod.Buffered,
            StoragePredictFailure = (StorageBase << 16) | (0x0440 << 2) | (uint)EMethod.Buffered,
            StorageObsoleteResetBus = (StorageBase << 16) | (3 << 14) | (0x0400 << 2) | (uint)EMethod.Buffered,
            StorageObsoleteResetDevice = (StorageBase << 16) | (3 << 14) | (0x0401 << 2) | (uint)EMethod.Buffered,
            

            // Disk
            DiskBase = 0x00000007,
            DiskGetDriveGeometry = (DiskBase << 16) | (0x0000 << 2) | (uint)EMethod.Buffered,
            DiskGetPartitionInfo = (DiskBase << 16) | (1 << 14) | (0x0001 << 2) | (uint)EMethod.Buffered,
            DiskSetPartitionInfo = (DiskBase << 16) | (3 << 14) | (0x0002 << 2) | (uint)EMethod.Buffered,
            DiskGetDriveLayout = (DiskBase << 16) | (1 << 14) | (0x0003 << 2) | (uint)EMethod.Buffered,
            DiskSetDriveLayout = (DiskBase << 16) | (3 << 14) | (0x0004 << 2) | (uint)EMethod.Buffered,
            DiskVerify = (DiskBase << 16) | (0x0005 << 2) | (uint)EMethod.Buffered,
            DiskFormatTracks = (DiskBase << 16) | (3 << 14) | (0x0006 << 2) | (uint)EMethod.Buffered,
            DiskReassignBlocks = (DiskBase << 16) | (3 << 14) | (0x0007 << 2) | (uint)EMethod.Buffered,
            DiskPerformance = (DiskBase << 16) | (0x0008 << 2) | (uint)EMethod.Buffered,
            DiskIsWritable = (DiskBase << 16) | (0x0009 << 2) | (uint)EMethod.Buffered,
            DiskLogging = (DiskBase << 16) | (0x000a << 2) | (uint)EMethod.Buffered,
            DiskFormatTracksEx = (DiskBase << 16) | (3 << 14) | (0x000b << 2) | (uint)EMethod.Buffered,
            DiskHistogramStructure = (DiskBase << 16) | (0x000c << 2) | (uint)EMethod.Buffered,
            DiskHistogramData = (DiskBase << 16) | (0x000d << 2) | (uint)EMethod.Buffered,
            DiskHistogramReset = (DiskBase << 16) | (0x000e << 2) | (uint)EMethod.Buffered,
            DiskRequestStructure = (DiskBase << 16) | (0x000f << 2) | (uint)EMethod.Buffered,
            DiskRequestData = (DiskBase << 16) | (0x0010 << 2) | (uint)EMethod.Buffered,
            DiskControllerNumber = (DiskBase << 16) | (0x0011 << 2) | (uint)EMethod.Buffered,
            // see devioctl.h for what SMART stands for
            DiskSmartGetVersion = (DiskBase << 16) | (1 << 14) | (0x0020 << 2) | (uint)EMethod.Buffered,
            DiskSmartSendDriveCommand = (DiskBase << 16) | (3 << 14) | (0x0021 << 2) | (uint)EMethod.Buffered,
            DiskSmartRcvDriveData = (DiskBase << 16) | (3 << 14) | (0x0022 << 2) | (uint)EMethod.Buffered,
            DiskUpdateDriveSize = (DiskBase << 16) | (3 << 14) | (0x0032 << 2) | (uint)EMethod.Buffered,
            DiskGrowPartition = (DiskBase << 16) | (3 << 14) | (0x0034 << 2) | (uint)EMethod.Buffered,
            DiskGetCacheInformation = (DiskBase << 16) | (1 << 14) | (0x0035 << 2) | (uint)EMethod.Buffered,
            DiskSetCacheInformation = (DiskBase << 16) | (3 << 14) | (0x0036 << 2) | (uint)EMethod.Buffered,
            DiskDeleteDriveLayout = (DiskBase << 16) | (3 << 14) | (0x0040 << 2) | (uint)EMethod.Buffered,
            DiskFormatDrive = (DiskBase << 16) | (3 << 14) | (0x00f3 << 2) | (uint)EMethod.Buffered,
            DiskSenseDevice = (DiskBase << 16) | (0x00f8 << 2) | (uint)EMethod.Buffered,
            DiskCheckVerify = (DiskBase << 16) | (1 << 14) | (0x0200 << 2) | (uint)EMethod.Buffered,
            DiskMediaRemoval = (DiskBase << 16) | (1 << 14) | (0x0201 << 2) | (uint)EMethod.Buffered,
            DiskEjectMedia = (DiskBase << 16) | (1 << 14) | (0x0202 << 2) | (uint)EMethod.Buffered,
            DiskLoadMedia = (DiskBase << 16) | (1 << 14) | (0x0203 << 2) | (uint)EMethod.Buffered,
            DiskReserve = (DiskBase << 16) | (1 << 14) | (0x0204 << 2) | (uint)EMethod.Buffered,
            DiskRelease = (DiskBase << 16) | (1 << 14) | (0x0205 << 2) | (uint)EMethod.Buffered,
            DiskFindNewDevices = (DiskBase << 16) | (1 << 14) | (0x0206 << 2) | (uint)EMethod.Buffered,
            DiskGetMediaTypes = (DiskBase << 16) | (0x0300 << 2) | (uint)EMethod.Buffered,

            // Changer
            ChangerBase = 0x00000030,
            ChangerGetParameters = (ChangerBase << 16) | (1 << 14) | (0x0000 << 2) | (uint)EMethod.Buffered,
            ChangerGetStatus = (ChangerBase << 16) | (1 << 14) | (0x0001 << 2) | (uint)EMethod.Buffered,
            ChangerGetProductData = (ChangerBase << 16) | (1 << 14) | (0x0002 << 2) | (uint)EMethod.Buffered,
            ChangerSetAccess = (ChangerBase << 16) | (3 << 14) | (0x0004 << 2) | (uint)EMethod.Buffered,
            ChangerGetElementStatus = (ChangerBase << 16) | (3 << 14) | (0x0005 << 2) | (uint)EMethod.Buffered,
            ChangerInitializeElementStatus = (ChangerBase << 16) | (1 << 14) | (0x0006 << 2) | (uint)EMethod.Buffered,
            ChangerSetPosition = (ChangerBase << 16) | (1 << 14) | (0x0007 << 2) | (uint)EMethod.Buffered,
            ChangerExchangeMedium = (ChangerBase << 16) | (1 << 14) | (0x0008 << 2) | (uint)EMethod.Buffered,
            ChangerMoveMedium = (ChangerBase << 16) | (1 << 14) | (0x0009 << 2) | (uint)EMethod.Buffered,
            ChangerReinitializeTarget = (ChangerBase << 16) | (1 << 14) | (0x000A << 2) | (uint)EMethod.Buffered,
            ChangerQueryVolumeTags = (ChangerBase << 16) | (3 << 14) | (0x000b << 2) | (uint)EMethod.Buffered,

            // Filesystem
            FsctlRequestOplockLevel1 = (9 << 16) | (0 << 2) | (uint)EMethod.Buffered,
            FsctlRequestOplockLevel2 = (9 << 16) | (1 << 2) | (uint)EMethod.Buffered,
            FsctlRequestBatchOplock = (9 << 16) | (2 << 2) | (uint)EMethod.Buffered,
            FsctlOplockBreakAcknowledge = (9 << 16) | (3 << 2) | (uint)EMethod.Buffered,
            FsctlOpBatchAckClosePending = (9 << 16) | (4 << 2) | (uint)EMethod.Buffered,
            FsctlOplockBreakNotify = (9 << 16) | (5 << 2) | (uint)EMethod.Buffered,
            FsctlLockVolume = (9 << 16) | (6 << 2) | (uint)EMethod.Buffered,
            FsctlUnlockVolume = (9 << 16) | (7 << 2) | (uint)EMethod.Buffered,
            FsctlDismountVolume = (9 << 16) | (8 << 2) | (uint)EMethod.Buffered,
            FsctlIsVolumeMounted = (9 << 16) | (10 << 2) | (uint)EMethod.Buffered,
            FsctlIsPathnameValid = (9 << 16) | (11 << 2) | (uint)EMethod.Buffered,
            FsctlMarkVolumeDirty = (9 << 16) | (12 << 2) | (uint)EMethod.Buffered,
            FsctlQueryRetrievalPointers = (9 << 16) | (14 << 2) | (uint)EMethod.Neither,
            FsctlGetCompression = (9 << 16) | (15 << 2) | (uint)EMethod.Buffered,
            FsctlSetCompression = (9 << 16) | (3 << 14) | (16 << 2) | (uint)EMethod.Buffered,
            FsctlMarkAsSystemHive = (9 << 16) | (19 << 2) | (uint)EMethod.Neither,
            FsctlOplockBreakAckNo2 = (9 << 16) | (20 << 2) | (uint)EMethod.Buffered,
            FsctlInvalidateVolumes = (9 << 16) | (21 << 2) | (uint)EMethod.Buffered,
            FsctlQueryFatBpb = (9 << 16) | (22 << 2) | (uint)EMethod.Buffered,
            FsctlRequestFilterOplock = (9 << 16) | (23 << 2) | (uint)EMethod.Buffered,
            FsctlFileSystemGetStatistics = (9 << 16) | (24 << 2) | (uint)EMethod.Buffered,
            FsctlGetNtfsVolumeData = (9 << 16) | (25 << 2) | (uint)EMethod.Buffered,
            FsctlGetNtfsFileRecord = (9 << 16) | (26 << 2) | (uint)EMethod.Buffered,
            FsctlGetVolumeBitmap = (9 << 16) | (27 << 2) | (uint)EMethod.Neither,
            FsctlGetRetrievalPointers = (9 << 16) | (28 << 2) | (uint)EMethod.Neither,
            FsctlMoveFile = (9 << 16) | (29 << 2) | (uint)EMethod.Buffered,
            FsctlIsVolumeDirty = (9 << 16) | (30 << 2) | (uint)EMethod.Buffered,
            FsctlGetHfsInformation = (9 << 16) | (31 << 2) | (uint)EMethod.Buffered,
            FsctlAllowExtendedDasdIo = (9 << 16) | (32 << 2) | (uint)EMethod.Neither,
            FsctlReadPropertyData = (9 << 16) | (33 << 2) | (uint)EMethod.Neither,
            FsctlWritePropertyData = (9 << 16) | (34 << 2) | (uint)EMethod.Neither,
            FsctlFindFilesBySid = (9 << 16) | (35 << 2) | (uint)EMethod.Neither,
            FsctlDumpPropertyData = (9 << 16) | (37 << 2) | (uint)EMethod.Neither,
            FsctlSetObjectId = (9 << 16) | (38 << 2) | (uint)EMethod.Buffered,
            FsctlGetObjectId = (9 << 16) | (39 << 2) | (uint)EMethod.Buffered,
            FsctlDeleteObjectId = (9 << 16) | (40 << 2) | (uint)EMethod.Buffered,
            FsctlSetReparsePoint = (9 << 16) | (41 << 2) | (uint)EMethod.Buffered,
            FsctlGetReparsePoint = (9 << 16) | (42 << 2) | (uint)EMethod.Buffered,
            FsctlDeleteReparsePoint = (9 << 16) | (43 << 2) | (uint)EMethod.Buffered,
            FsctlEnumUsnData = (9 << 16) | (44 << 2) | (uint)EMethod.Neither,
            FsctlSecurityIdCheck = (9 << 16) | (1 << 14) | (45 << 2) | (uint)EMethod.Neither,
            FsctlReadUsnJournal = (9 << 16) | (46 << 2) | (uint)EMethod.Neither,
            FsctlSetObjectIdExtended = (9 << 16) | (47 << 2) | (uint)EMethod.Buffered,
            FsctlCreateOrGetObjectId = (9 << 16) | (48 << 2) | (uint)EMethod.Buffered,
            FsctlSetSparse = (9 << 16) | (49 << 2) | (uint)EMethod.Buffered,
            FsctlSetZeroData = (9 << 16) | (2 << 14) | (50 << 2) | (uint)EMethod.Buffered,
            FsctlQueryAllocatedRanges = (9 << 16) | (1 << 14) | (51 << 2) | (uint)EMethod.Neither,
            FsctlEnableUpgrade = (9 << 16) | (2 << 14) | (52 << 2) | (uint)EMethod.Buffered,
            FsctlSetEncryption = (9 << 16) | (53 << 2) | (uint)EMethod.Neither,
            FsctlEncryptionFsctlIo = (9 << 16) | (54 << 2) | (uint)EMethod.Neither,
            FsctlWriteRawEncrypted = (9 << 16) | (55 << 2) | (uint)EMethod.Neither,
            FsctlReadRawEncrypted = (9 << 16) | (56 << 2) | (uint)EMethod.Neither,
            FsctlCreateUsnJournal = (9 << 16) | (57 << 2) | (uint)EMethod.Neither,
            FsctlReadFileUsnData = (9 << 16) | (58 << 2) | (uint)EMethod.Neither,
            FsctlWriteUsnCloseRecord = (9 << 16) | (59 << 2) | (uint)EMethod.Neither,
            FsctlExtendVolume = (9 << 16) | (60 << 2) | (uint)EMethod.Buffered,
            FsctlQueryUsnJournal = (9 << 16) | (61 << 2) | (uint)EMethod.Buffered,
            FsctlDeleteUsnJournal = (9 << 16) | (62 << 2) | (uint)EMethod.Buffered,
            FsctlMarkHandle = (9 << 16) | (63 << 2) | (uint)EMethod.Buffered,
            FsctlSisCopyFile = (9 << 16) | (64 << 2) | (uint)EMethod.Buffered,
            FsctlSisLinkFiles = (9 << 16) | (3 << 14) | (65 << 2) | (uint)EMethod.Buffered,
            FsctlHsmMsg = (9 << 16) | (3 << 14) | (66 << 2) | (uint)EMethod.Buffered,
            FsctlNssControl = (9 << 16) | (2 << 14) | (67 << 2) | (uint)EMethod.Buffered,
            FsctlHsmData = (9 << 16) | (3 << 14) | (68 << 2) | (uint)EMethod.Neither,
            FsctlRecallFile = (9 << 16) | (69 << 2) | (uint)EMethod.Neither,
            FsctlNssRcontrol = (9 << 16) | (1 << 14) | (70 << 2) | (uint)EMethod.Buffered,

            // Video
            VideoQuerySupportedBrightness = 0x00230000 | (0x125 << 2) | (uint)EMethod.Buffered,
            VideoQueryDisplayBrightness = 0x00230000 | (0x126 << 2) | (uint)EMethod.Buffered,
            VideoSetDisplayBrightness = 0x00230000 | (0x127 << 2) | (uint)EMethod.Buffered,
        }

        /// <summary>
        /// Denotes the type of device being read from.
        ///  </summary>
        [Flags]
        public enum EFileDevice : uint
        {
            Beep = 0x00000001,
            CDRom = 0x00000002,
            CDRomFileSytem = 0x00000003,
            Controller = 0x00000004,
            Datalink = 0x00000005,
            Dfs = 0x00000006,
            Disk = 0x00000007,
            DiskFileSystem = 0x00000008,
            FileSystem = 0x00000009,
            InPortPort = 0x0000000a,
            Keyboard = 0x0000000b,
            Mailslot = 0x0000000c,
            MidiIn = 0x0000000d,
            MidiOut = 0x0000000e,
            Mouse = 0x0000000f,
            MultiUncProvider = 0x00000010,
            NamedPipe = 0x00000011,
            Network = 0x00000012,
            NetworkBrowser = 0x00000013,
            NetworkFileSystem = 0x00000014,
            Null = 0x00000015,
            ParallelPort = 0x00000016,
            PhysicalNetcard = 0x00000017,
            Printer = 0x00000018,
            Scanner = 0x00000019,
            SerialMousePort = 0x0000001a,
            SerialPort = 0x0000001b,
            Screen = 0x0000001c,
            Sound = 0x0000001d,
            Streams = 0x0000001e,
            Tape = 0x0000001f,
            TapeFileSystem = 0x00000020,
            Transport = 0x00000021,
            Unknown = 0x00000022,
            Video = 0x00000023,
            VirtualDisk = 0x00000024,
            WaveIn = 0x00000025,
            WaveOut = 0x00000026,
            Port8042 = 0x00000027,
            NetworkRedirector = 0x00000028,
            Battery = 0x00000029,
            BusExtender = 0x0000002a,
            Modem = 0x0000002b,
            Vdm = 0x0000002c,
            MassStorage = 0x0000002d,
            Smb = 0x0000002e,
            Ks = 0x0000002f,
            Changer = 0x00000030,
            Smartcard = 0x00000031,
            Acpi = 0x00000032,
            Dvd = 0x00000033,
            FullscreenVideo = 0x00000034,
            DfsFileSystem = 0x00000035,
            DfsVolume = 0x00000036,
            Serenum = 0x00000037,
            Termsrv = 0x00000038,
            Ksec = 0x00000039,
            Fips = 0x0000003A,
            Infiniband = 0x0000003B,
            Vmbus = 0x0000003E,
            CryptProvider = 0x0000003F,
            Wpd = 0x00000040,
            Bluetooth = 0x00000041,
            MtComposite = 0x00000042,
            MtTransport = 0x00000043,
            Biometric = 0x00000044,
            Pmi = 0x00000045,
        }

        /// <summary>
        /// Defines the access type of the call to a device from DevicIoControl.
        /// </summary>
        [Flags]
        public enum EMethod : uint
        {
            Buffered = 0,
            InDirect = 1,
            OutDirect = 2,
            Neither = 3
        }
    }
}
