/*
 * Declares Win32 constants, I/O control codes, marshaling layouts and kernel32 imports for opening
 * a device or volume, sending it a control request and reading volume information. CreateFile
 * takes the access, share and disposition fields below and returns the SafeFileHandle that
 * DeviceIoControl takes as its first argument. Every EIOControlCode value packs a device type, an
 * access value, a function number and an EMethod value into one number. The device types it uses
 * are the same numbers EFileDevice lists.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Text;

namespace CentralServer.Utils
{
    /// <summary>
    /// Because the class is internal, its nested public enums and structs are still reachable only
    /// inside this assembly.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// These are access-mask bits for dwDesiredAccess and sit in separate high bits, so
        /// GENERIC_READ | GENERIC_WRITE gives 0xC0000000 for a read-write handle.
        /// </summary>
        internal static uint GENERIC_READ = 0x80000000;
        internal static uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// These are share-mode bits for dwShareMode; OR-ing both gives 0x3, which lets other
        /// handles read and write the same device while this one is open.
        /// </summary>
        internal static uint FILE_SHARE_READ = 0x00000001;
        internal static uint FILE_SHARE_WRITE = 0x00000002;
        /// <summary>
        /// As dwCreationDisposition, this opens only a path that already exists and fails instead
        /// of creating anything.
        /// </summary>
        internal static uint OPEN_EXISTING = 0x00000003;
        // Not complete
        [Flags]
        public enum EFileDevice : uint
        {
            /// <summary>
            /// Each member is a consecutive device-type number, not a single bit, so members are
            /// used one at a time; OR-ing them mixes codes, e.g. Beep | CDRom gives 3, the same
            /// value as CDRomFileSystem.
            /// </summary>
            Beep = 0x00000001,
            CDRom = 0x00000002,
            CDRomFileSystem = 0x00000003,
            Controller = 0x00000004,
            Datalink = 0x00000005,
            Dfs = 0x00000006,
            /// <summary>
            /// Value 7 equals DiskBase, the device field of every Disk control code.
            /// </summary>
            Disk = 0x00000007,
            DiskFileSystem = 0x00000008,
            /// <summary>
            /// Value 9 is the device number written literally into every Fsctl control code.
            /// </summary>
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
            /// <summary>
            /// Value 0x23 is the device number written literally into the video port control codes.
            /// </summary>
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
            /// <summary>
            /// Value 0x2d equals StorageBase, the device field of every Storage control code.
            /// </summary>
            MassStorage = 0x0000002d,
            Smb = 0x0000002e,
            Ks = 0x0000002f,
            /// <summary>
            /// Value 0x30 equals ChangerBase, the device field of every Changer control code.
            /// </summary>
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
            Fips = 0x0000003a,
            Infiniband = 0x0000003b,
            /// <summary>
            /// The numbers 0x3c and 0x3d have no member, so casting them to this enum yields
            /// unnamed values.
            /// </summary>
            Vmbus = 0x0000003e,
            CryptProvider = 0x0000003f,
            Wpd = 0x00000040,
            Bluetooth = 0x00000041,
            MtComposite = 0x00000042,
            MtTransport = 0x00000043,
            Biometric = 0x00000044,
            Pmi = 0x00000045,
        }
        // Not complete
        [Flags]
        public enum EIOControlCode : uint
        {
            // Storage
            StorageBase = 0x0000002d,

            /// <summary>
            /// A code is the device type shifted to bit 16, the access value in bits 14-15, the
            /// function number shifted to bit 2 and the method in bits 0-1. For this member that is
            /// 0x2D0000 | 0x800 | 0x4000 | 0 = 0x2D4800.
            /// </summary>
            StorageCheckVerify = (StorageBase << 16) | (0x0200 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            /// <summary>
            /// This has the same device and function as StorageCheckVerify but access value 0,
            /// giving 0x2D0800. The two codes differ only in bits 14-15.
            /// </summary>
            StorageCheckVerify2 = (StorageBase << 16) | (0x0200 << 2) | ((uint)EMethod.Buffered),
            StorageMediaRemoval = (StorageBase << 16) | (0x0201 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageEjectMedia = (StorageBase << 16) | (0x0202 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageLoadMedia = (StorageBase << 16) | (0x0203 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageLoadMedia2 = (StorageBase << 16) | (0x0203 << 2) | ((uint)EMethod.Buffered),
            StorageReserve = (StorageBase << 16) | (0x0204 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageRelease = (StorageBase << 16) | (0x0205 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageFindNewDevices = (StorageBase << 16) | (0x0206 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            /// <summary>
            /// Members with no (n &lt;&lt; 14) term keep the access bits at zero;
            /// StorageEjectionControl works out to 0x2D0000 | 0x940 = 0x2D0940.
            /// </summary>
            StorageEjectionControl = (StorageBase << 16) | (0x0250 << 2) | ((uint)EMethod.Buffered),
            StorageMcnControl = (StorageBase << 16) | (0x0251 << 2) | ((uint)EMethod.Buffered),
            StorageGetMediaTypes = (StorageBase << 16) | (0x0300 << 2) | ((uint)EMethod.Buffered),
            StorageGetMediaTypesEx = (StorageBase << 16) | (0x0301 << 2) | ((uint)EMethod.Buffered),
            StorageResetBus = (StorageBase << 16) | (0x0400 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageResetDevice = (StorageBase << 16) | (0x0401 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            StorageGetDeviceNumber = (StorageBase << 16) | (0x0420 << 2) | ((uint)EMethod.Buffered),
            StoragePredictFailure = (StorageBase << 16) | (0x0440 << 2) | ((uint)EMethod.Buffered),
            /// <summary>
            /// This reuses function 0x400 from StorageResetBus but with access value 3, so the code
            /// is 0x2DD000 instead of 0x2D5000. The following device reset pair differs in the same
            /// way.
            /// </summary>
            StorageObsoleteResetBus = (StorageBase << 16) | (0x0400 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            StorageObsoleteResetDevice = (StorageBase << 16) | (0x0401 << 2) | ((uint)EMethod.Buffered) | (3 << 14),

            // Disk
            DiskBase = 0x00000007,

            /// <summary>
            /// With function 0, method Buffered and no access bits, only the device type remains: 7
            /// &lt;&lt; 16 = 0x70000.
            /// </summary>
            DiskGetDriveGeometry = (DiskBase << 16) | (0x0000 << 2) | ((uint)EMethod.Buffered),
            DiskGetPartitionInfo = (DiskBase << 16) | (0x0001 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            /// <summary>
            /// Access value 3 sets both bits 14 and 15: 0x70000 | 0x8 | 0xC000 = 0x7C008.
            /// </summary>
            DiskSetPartitionInfo = (DiskBase << 16) | (0x0002 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskGetDriveLayout = (DiskBase << 16) | (0x0003 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskSetDriveLayout = (DiskBase << 16) | (0x0004 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskVerify = (DiskBase << 16) | (0x0005 << 2) | ((uint)EMethod.Buffered),
            DiskFormatTracks = (DiskBase << 16) | (0x0006 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskReassignBlocks = (DiskBase << 16) | (0x0007 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskPerformance = (DiskBase << 16) | (0x0008 << 2) | ((uint)EMethod.Buffered),
            DiskIsWritable = (DiskBase << 16) | (0x0009 << 2) | ((uint)EMethod.Buffered),
            DiskLogging = (DiskBase << 16) | (0x000a << 2) | ((uint)EMethod.Buffered),
            DiskFormatTracksEx = (DiskBase << 16) | (0x000b << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskHistogramStructure = (DiskBase << 16) | (0x000c << 2) | ((uint)EMethod.Buffered),
            DiskHistogramData = (DiskBase << 16) | (0x000d << 2) | ((uint)EMethod.Buffered),
            DiskHistogramReset = (DiskBase << 16) | (0x000e << 2) | ((uint)EMethod.Buffered),
            DiskRequestStructure = (DiskBase << 16) | (0x000f << 2) | ((uint)EMethod.Buffered),
            DiskRequestData = (DiskBase << 16) | (0x0010 << 2) | ((uint)EMethod.Buffered),
            DiskControllerNumber = (DiskBase << 16) | (0x0011 << 2) | ((uint)EMethod.Buffered),
            DiskSmartGetVersion = (DiskBase << 16) | (0x0020 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskSmartSendDriveCommand = (DiskBase << 16) | (0x0021 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskSmartRcvDriveData = (DiskBase << 16) | (0x0022 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskUpdateDriveSize = (DiskBase << 16) | (0x0032 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskGrowPartition = (DiskBase << 16) | (0x0034 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskGetCacheInformation = (DiskBase << 16) | (0x0035 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskSetCacheInformation = (DiskBase << 16) | (0x0036 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskDeleteDriveLayout = (DiskBase << 16) | (0x0040 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskFormatDrive = (DiskBase << 16) | (0x00f3 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            DiskSenseDevice = (DiskBase << 16) | (0x00f8 << 2) | ((uint)EMethod.Buffered),
            /// <summary>
            /// These reuse the Storage function numbers 0x200-0x206 under device 7, so
            /// DiskCheckVerify is 0x74800 where StorageCheckVerify is 0x2D4800. Only the device
            /// field differs.
            /// </summary>
            DiskCheckVerify = (DiskBase << 16) | (0x0200 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskMediaRemoval = (DiskBase << 16) | (0x0201 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskEjectMedia = (DiskBase << 16) | (0x0202 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskLoadMedia = (DiskBase << 16) | (0x0203 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskReserve = (DiskBase << 16) | (0x0204 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskRelease = (DiskBase << 16) | (0x0205 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskFindNewDevices = (DiskBase << 16) | (0x0206 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            DiskGetMediaTypes = (DiskBase << 16) | (0x0300 << 2) | ((uint)EMethod.Buffered),

            // Changer
            ChangerBase = 0x00000030,

            /// <summary>
            /// ChangerGetParameters packs to 0x300000 | 0x4000 = 0x304000; every Changer code
            /// carries 0x30 in its upper half.
            /// </summary>
            ChangerGetParameters = (ChangerBase << 16) | (0x0000 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerGetStatus = (ChangerBase << 16) | (0x0001 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerGetProductData = (ChangerBase << 16) | (0x0002 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerSetAccess = (ChangerBase << 16) | (0x0004 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            ChangerGetElementStatus = (ChangerBase << 16) | (0x0005 << 2) | ((uint)EMethod.Buffered) | (3 << 14),
            ChangerInitializeElementStatus = (ChangerBase << 16) | (0x0006 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerSetPosition = (ChangerBase << 16) | (0x0007 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerExchangeMedium = (ChangerBase << 16) | (0x0008 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerMoveMedium = (ChangerBase << 16) | (0x0009 << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerReinitializeTarget = (ChangerBase << 16) | (0x000a << 2) | ((uint)EMethod.Buffered) | (1 << 14),
            ChangerQueryVolumeTags = (ChangerBase << 16) | (0x000b << 2) | ((uint)EMethod.Buffered) | (3 << 14),

            // File and volume
            // Refer to WinIoCtl.h
            FsctlRequestOplockLevel1 = (9 << 16) | (0 << 2) | (0 << 0) | (0 << 14),
            /// <summary>
            /// Fsctl codes write device 9, the method and the access value as bare numbers instead
            /// of using the named enums. For example, FsctlLockVolume is 0x90000 | (6 &lt;&lt; 2) =
            /// 0x90018.
            /// </summary>
            FsctlRequestOplockLevel2 = (9 << 16) | (1 << 2) | (0 << 0) | (0 << 14),
            FsctlRequestBatchOplock = (9 << 16) | (2 << 2) | (0 << 0) | (0 << 14),
            FsctlOplockBreakAcknowledge = (9 << 16) | (3 << 2) | (0 << 0) | (0 << 14),
            FsctlOpBatchAckClosePending = (9 << 16) | (4 << 2) | (0 << 0) | (0 << 14),
            FsctlOplockBreakNotify = (9 << 16) | (5 << 2) | (0 << 0) | (0 << 14),
            FsctlLockVolume = (9 << 16) | (6 << 2) | (0 << 0) | (0 << 14),
            FsctlUnlockVolume = (9 << 16) | (7 << 2) | (0 << 0) | (0 << 14),
            FsctlDismountVolume = (9 << 16) | (8 << 2) | (0 << 0) | (0 << 14),
            FsctlIsVolumeMounted = (9 << 16) | (10 << 2) | (0 << 0) | (0 << 14),
            FsctlIsPathnameValid = (9 << 16) | (11 << 2) | (0 << 0) | (0 << 14),
            FsctlMarkVolumeDirty = (9 << 16) | (12 << 2) | (0 << 0) | (0 << 14),
            /// <summary>
            /// A method of 3 here equals EMethod.Neither: 0x90000 | 0x38 | 3 = 0x9003B.
            /// </summary>
            FsctlQueryRetrievalPointers = (9 << 16) | (14 << 2) | (3 << 0) | (0 << 14),
            FsctlGetCompression = (9 << 16) | (15 << 2) | (0 << 0) | (0 << 14),
            /// <summary>
            /// Function 16 with access value 3 gives 0x90000 | 0x40 | 0xC000 = 0x9C040.
            /// </summary>
            FsctlSetCompression = (9 << 16) | (16 << 2) | (0 << 0) | (3 << 14),
            FsctlMarkAsSystemHive = (9 << 16) | (19 << 2) | (3 << 0) | (0 << 14),
            FsctlOplockBreakAckNo2 = (9 << 16) | (20 << 2) | (0 << 0) | (0 << 14),
            FsctlInvalidateVolumes = (9 << 16) | (21 << 2) | (0 << 0) | (0 << 14),
            FsctlQueryFatBpb = (9 << 16) | (22 << 2) | (0 << 0) | (0 << 14),
            FsctlRequestFilterOplock = (9 << 16) | (23 << 2) | (0 << 0) | (0 << 14),
            FsctlFileSystemGetStatistics = (9 << 16) | (24 << 2) | (0 << 0) | (0 << 14),
            FsctlGetNtfsVolumeData = (9 << 16) | (25 << 2) | (0 << 0) | (0 << 14),
            FsctlGetNtfsFileRecord = (9 << 16) | (26 << 2) | (0 << 0) | (0 << 14),
            FsctlGetVolumeBitmap = (9 << 16) | (27 << 2) | (3 << 0) | (0 << 14),
            FsctlGetRetrievalPointers = (9 << 16) | (28 << 2) | (3 << 0) | (0 << 14),
            FsctlMoveFile = (9 << 16) | (29 << 2) | (0 << 0) | (0 << 14),
            FsctlIsVolumeDirty = (9 << 16) | (30 << 2) | (0 << 0) | (0 << 14),
            FsctlGetHfsInformation = (9 << 16) | (31 << 2) | (0 << 0) | (0 << 14),
            FsctlAllowExtendedDasdIo = (9 << 16) | (32 << 2) | (3 << 0) | (0 << 14),
            FsctlReadPropertyData = (9 << 16) | (33 << 2) | (3 << 0) | (0 << 14),
            FsctlWritePropertyData = (9 << 16) | (34 << 2) | (3 << 0) | (0 << 14),
            FsctlFindFilesBySid = (9 << 16) | (35 << 2) | (3 << 0) | (0 << 14),
            FsctlDumpPropertyData = (9 << 16) | (37 << 2) | (3 << 0) | (0 << 14),
            FsctlSetObjectId = (9 << 16) | (38 << 2) | (0 << 0) | (0 << 14),
            FsctlGetObjectId = (9 << 16) | (39 << 2) | (0 << 0) | (0 << 14),
            FsctlDeleteObjectId = (9 << 16) | (40 << 2) | (0 << 0) | (0 << 14),
            FsctlSetReparsePoint = (9 << 16) | (41 << 2) | (0 << 0) | (0 << 14),
            FsctlGetReparsePoint = (9 << 16) | (42 << 2) | (0 << 0) | (0 << 14),
            FsctlDeleteReparsePoint = (9 << 16) | (43 << 2) | (0 << 0) | (0 << 14),
            FsctlEnumUsnData = (9 << 16) | (44 << 2) | (3 << 0) | (0 << 14),
            /// <summary>
            /// This combines method 3 with access value 1: 0x90000 | 0xB4 | 3 | 0x4000 = 0x940B7.
            /// </summary>
            FsctlSecurityIdCheck = (9 << 16) | (45 << 2) | (3 << 0) | (1 << 14),
            FsctlReadUsnJournal = (9 << 16) | (46 << 2) | (3 << 0) | (0 << 14),
            FsctlSetObjectIdExtended = (9 << 16) | (47 << 2) | (0 << 0) | (0 << 14),
            FsctlCreateOrGetObjectId = (9 << 16) | (48 << 2) | (0 << 0) | (0 << 14),
            FsctlSetSparse = (9 << 16) | (49 << 2) | (0 << 0) | (0 << 14),
            /// <summary>
            /// Access value 2 sets only bit 15: 0x90000 | 0xC8 | 0x8000 = 0x980C8.
            /// </summary>
            FsctlSetZeroData = (9 << 16) | (50 << 2) | (0 << 0) | (2 << 14),
            FsctlQueryAllocatedRanges = (9 << 16) | (51 << 2) | (3 << 0) | (1 << 14),
            FsctlEnableUpgrade = (9 << 16) | (52 << 2) | (0 << 0) | (2 << 14),
            FsctlSetEncryption = (9 << 16) | (53 << 2) | (3 << 0) | (0 << 14),
            FsctlEncryptionFsctlIo = (9 << 16) | (54 << 2) | (3 << 0) | (0 << 14),
            FsctlWriteRawEncrypted = (9 << 16) | (55 << 2) | (3 << 0) | (0 << 14),
            FsctlReadRawEncrypted = (9 << 16) | (56 << 2) | (3 << 0) | (0 << 14),
            FsctlCreateUsnJournal = (9 << 16) | (57 << 2) | (3 << 0) | (0 << 14),
            FsctlReadFileUsnData = (9 << 16) | (58 << 2) | (3 << 0) | (0 << 14),
            FsctlWriteUsnCloseRecord = (9 << 16) | (59 << 2) | (3 << 0) | (0 << 14),
            FsctlExtendVolume = (9 << 16) | (60 << 2) | (0 << 0) | (0 << 14),
            FsctlQueryUsnJournal = (9 << 16) | (61 << 2) | (0 << 0) | (0 << 14),
            FsctlDeleteUsnJournal = (9 << 16) | (62 << 2) | (0 << 0) | (0 << 14),
            FsctlMarkHandle = (9 << 16) | (63 << 2) | (0 << 0) | (0 << 14),
            FsctlSisCopyFile = (9 << 16) | (64 << 2) | (0 << 0) | (0 << 14),
            FsctlSisLinkFiles = (9 << 16) | (65 << 2) | (0 << 0) | (3 << 14),
            FsctlHsmMsg = (9 << 16) | (66 << 2) | (0 << 0) | (3 << 14),
            FsctlNssControl = (9 << 16) | (67 << 2) | (0 << 0) | (2 << 14),
            /// <summary>
            /// Method 3 and access value 3 together fill both low bit pairs: 0x90000 | 0x110 | 3 |
            /// 0xC000 = 0x9C113.
            /// </summary>
            FsctlHsmData = (9 << 16) | (68 << 2) | (3 << 0) | (3 << 14),
            FsctlRecallFile = (9 << 16) | (69 << 2) | (3 << 0) | (0 << 14),
            FsctlNssRcontrol = (9 << 16) | (70 << 2) | (0 << 0) | (1 << 14),

            // Video port
            VideoQuerySupportedBrightness = (0x00000023 << 16) | (0x0125 << 2) | ((uint)EMethod.Buffered),
            /// <summary>
            /// This packs to 0x230000 | 0x498 = 0x230498. Because function numbers start at bit 2,
            /// consecutive functions produce codes four apart.
            /// </summary>
            VideoQueryDisplayBrightness = (0x00000023 << 16) | (0x0126 << 2) | ((uint)EMethod.Buffered),
            VideoSetDisplayBrightness = (0x00000023 << 16) | (0x0127 << 2) | ((uint)EMethod.Buffered)
        }
        // Not complete
        [Flags]
        public enum EMethod : uint
        {
            /// <summary>
            /// Method values fill bits 0-1 of a control code. Buffered is 0, so OR-ing it leaves a
            /// code unchanged, and only the other three values alter it.
            /// </summary>
            Buffered = 0,       // BUFFERED
            InDirect = 1,       // (DO_DIRECT_IO)
            OutDirect = 2,      // (DO_DIRECT_IO)
            Neither = 3         // (NEITHER_IO)
        }
        /// <summary>
        /// Sequential layout keeps the fields in declaration order when marshaled, so that order
        /// must match the native structure passed through DeviceIoControl.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ATA_PASS_THROUGH_EX
        {
            /// <summary>
            /// Int16 fields map to native 16-bit values and byte fields to single bytes. Reordering
            /// or resizing any of them shifts the offset of every later field.
            /// </summary>
            public Int16 Length;
            public Int16 AtaFlags;
            public byte PathId;
            public byte TargetId;
            public byte Lun;
            public byte ReservedAsUchar;
            public Int32 DataTransferLength;
            public Int32 TimeOutValue;
            public Int32 ReservedAsUlong;
            /// <summary>
            /// IntPtr is 4 bytes in a 32-bit process and 8 in a 64-bit one, so the structure's size
            /// and the offsets after this field depend on process bitness.
            /// </summary>
            public IntPtr DataBufferOffset;
            /// <summary>
            /// With ByValArray and SizeConst 8, the array is marshaled inline as exactly eight
            /// bytes instead of as a pointer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] PreviousTaskFile;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] CurrentTaskFile;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ATA_PASS_THROUGH_EX_WITH_BUFFERS
        {
            /// <summary>
            /// The header is embedded by value, so the marshaled block holds the header first and
            /// then Data in the same contiguous region.
            /// </summary>
            public ATA_PASS_THROUGH_EX Apt;
            /// <summary>
            /// Data is marshaled inline as a fixed 512-byte area.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public byte[] Data;
        }
        /// <summary>
        /// CharSet.Auto binds to the Unicode CreateFileW on NT-based Windows, and SetLastError lets
        /// Marshal.GetLastWin32Error report why an open failed. On failure the returned
        /// SafeFileHandle is invalid rather than null, so check IsInvalid; disposing it closes the
        /// handle.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        internal static extern SafeFileHandle CreateFile(
            String lpFileName, 
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr SecurityAttributes, 
            uint dwCreationDisposition, 
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile
            );
        /// <summary>
        /// The control code parameter is an int, so EIOControlCode values need a cast. Every value
        /// declared above is below 0x80000000, so the cast keeps them positive. SetLastError lets
        /// the caller read the failure reason when this returns false.
        /// </summary>
        [DllImport("kernel32", SetLastError=true)]
        internal static extern bool DeviceIoControl(
            SafeFileHandle hVol, 
            int controlCode,
            ref ATA_PASS_THROUGH_EX_WITH_BUFFERS inBuffer, 
            int inBufferSize,
            ref ATA_PASS_THROUGH_EX_WITH_BUFFERS outBuffer, 
            int outBufferSize,
            out int bytesReturned, 
            IntPtr overlapped);
        /// <summary>
        /// With no CharSet, this binds to the ANSI entry point. Each StringBuilder needs a capacity
        /// of at least the size passed beside it, and the three ref parameters receive the serial
        /// number, the maximum component length and the file system flags.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern bool GetVolumeInformation(
            string PathName,
            StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize,
            ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength,
            ref UInt32 FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            UInt32 FileSystemNameSize);
        
    }
}
