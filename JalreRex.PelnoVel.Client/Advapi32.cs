/*
 * Declares P/Invoke bindings to the Windows Credential Manager functions in Advapi32, together
 * with the native CREDENTIAL layout and the enums and structs used with credential prompts.
 * CredRead and CredEnumerate return unmanaged memory through a CredentialSafeHandle. CredWrite
 * takes a CREDENTIAL that the caller fills in. Every import sets SetLastError, so after a false
 * result Marshal.GetLastWin32Error tells the cause.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;

namespace JalreRex.PelnoVel.Client
{
    internal static class Advapi32
    {

        /// <summary>
        /// The reserved flag must be zero. On success the handle points to a CREDENTIAL allocated
        /// by the system.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredRead(string target, CredentialType type, int reservedFlag, out CredentialSafeHandle credentialPtr);

        [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredDelete(string target, CredentialType type, int reservedFlag);

        /// <summary>
        /// TargetName, UserName and CredentialBlob in the passed struct are raw pointers, so the
        /// caller must allocate or pin that memory and keep it alive until the call returns.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredWrite([In] ref CREDENTIAL userCredential, [In] UInt32 flags);

        /// <summary>
        /// On success, count holds the number of entries and the handle points to an array of that
        /// many CREDENTIAL pointers.
        /// </summary>
        [DllImport("advapi32", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CredEnumerate(string filter, int flag, out int count, out CredentialSafeHandle pCredentials);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool CredFree([In] IntPtr cred);
    }

    /// <summary>
    /// Field order and types mirror the native CREDENTIALW layout, so reordering or resizing any
    /// field corrupts marshalling. The string fields are IntPtr, so their text must be marshalled
    /// by hand.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct CREDENTIAL
    {
        public UInt32 Flags;
        public CredentialType Type;
        public IntPtr TargetName;
        public IntPtr Comment;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        public UInt32 CredentialBlobSize;
        public IntPtr CredentialBlob;
        public CredentialPersistence Persist;
        public UInt32 AttributeCount;
        public IntPtr Attributes;
        public IntPtr TargetAlias;
        public IntPtr UserName;
    }

    public enum CredentialPersistence : uint
    {
        Session = 1,
        LocalMachine,
        Enterprise
    }

    public enum CredentialSaveOption
    {
        Unselected,
        Selected,
        Hidden
    }

    public enum CredentialType
    {
        Generic = 1,
        DomainPassword,
        DomainCertificate,
        DomainVisiblePassword,
        GenericCertificate,
        DomainExtended,
        Maximum,
        /// <summary>
        /// Maximum is 7, so MaximumEx evaluates to 1007.
        /// </summary>
        MaximumEx = Maximum + 1000,
    }

    [Flags]
    enum CredentialUIFlags : int
    {
        IncorrectPassword = 0x1,
        DoNotPersist = 0x2,
        RequestAdministrator = 0x4,
        ExcludeCertificates = 0x8,
        RequireCertificate = 0x10,
        ShowSaveCheckBox = 0x40,
        AlwaysShowUi = 0x80,
        RequireSmartcard = 0x100,
        PasswordOnlyOk = 0x200,
        ValidateUsername = 0x400,
        CompleteUsername = 0x800,
        Persist = 0x1000,
        ServerCredential = 0x4000,
        ExpectConfirmation = 0x20000,
        GenericCredentials = 0x40000,
        UsernameTargetCredentials = 0x80000,
        KeepUsername = 0x100000,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    struct CredentialUIInfo
    {
        /// <summary>
        /// Must be set to the marshalled size of this struct before the struct is passed to native
        /// code.
        /// </summary>
        public int cbSize;
        public IntPtr hwndParent;
        public string pszMessageText;
        public string pszCaptionText;
        public IntPtr hbmBanner;
    }

    enum CredentialUIReturnCodes : uint
    {
        Success = 0,
        Cancelled = 1223,
        NoSuchLogonSession = 1312,
        NotFound = 1168,
        InvalidAccountName = 1315,
        InsufficientBuffer = 122,
        InvalidParameter = 87,
        InvalidFlags = 1004
    }

    [Flags]
    enum PromptForWindowsCredentialsFlags : uint
    {
        GenericCredentials = 0x1,
        ShowCheckbox = 0x2,
        AuthpackageOnly = 0x10,
        InCredOnly = 0x20,
        EnumerateAdmins = 0x100,
        EnumerateCurrentUser = 0x200,
        SecurePrompt = 0x1000,
        Pack32Wow = 0x10000000
    }
}
