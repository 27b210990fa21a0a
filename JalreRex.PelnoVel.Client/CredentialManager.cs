/*
 * Reads and writes generic entries in the Windows credential store through Advapi32, with the user
 * name and password held as UTF-16 strings. ReadCredential receives an unmanaged CREDENTIAL block
 * wrapped in a CredentialSafeHandle. It copies both strings into a Credential before the using
 * block disposes the handle, and disposal then frees the block with CredFree. WriteCredential goes
 * the other way: it copies the strings into CoTaskMem buffers, passes them to CredWrite and frees
 * them in finally.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace JalreRex.PelnoVel.Client
{
    /// <summary>
    /// Gespeicherte Anmeldung in der Windows-Anmeldeinformationsverwaltung (Advapi32, nur Windows).
    /// </summary>
    public static class CredentialManager
    {
        /// <summary>
        /// null, wenn unter target nichts gespeichert ist.
        /// </summary>
        public static Credential ReadCredential(string target)
        {
            CredentialSafeHandle handle;
            // Any failing CredRead returns null, not only a missing target, and the error code is
            // dropped.
            if (!Advapi32.CredRead(target, CredentialType.Generic, 0, out handle))
                return null;
            using (handle)
            {
                // The structure and both strings are copied out while the handle is still open,
                // because after disposal these pointers would point at freed memory.
                CREDENTIAL c = (CREDENTIAL)Marshal.PtrToStructure(handle.DangerousGetHandle(), typeof(CREDENTIAL));
                // CredentialBlobSize counts bytes, so it is halved to get UTF-16 characters: 20
                // bytes give 10 characters. A size of 0 gives an empty string without reading the
                // blob pointer.
                return new Credential
                {
                    UserName = Marshal.PtrToStringUni(c.UserName),
                    Password = c.CredentialBlobSize == 0 ? string.Empty : Marshal.PtrToStringUni(c.CredentialBlob, (int)c.CredentialBlobSize / 2)
                };
            }
        }

        /// <summary>
        /// 0 bei Erfolg, sonst der Windows-Fehlercode.
        /// </summary>
        public static int WriteCredential(string target, string userName, string password, CredentialPersistence persistence)
        {
            // GetByteCount leaves out the terminating null that StringToCoTaskMemUni appends, so
            // "abc" is stored as 6 bytes, and ReadCredential turns that back into 3 characters.
            CREDENTIAL c = new CREDENTIAL
            {
                Type = CredentialType.Generic,
                Persist = persistence,
                TargetName = Marshal.StringToCoTaskMemUni(target),
                UserName = Marshal.StringToCoTaskMemUni(userName),
                CredentialBlob = Marshal.StringToCoTaskMemUni(password),
                CredentialBlobSize = (uint)Encoding.Unicode.GetByteCount(password)
            };
            try
            {
                return Advapi32.CredWrite(ref c, 0) ? 0 : Marshal.GetLastWin32Error();
            }
            finally
            {
                Marshal.FreeCoTaskMem(c.TargetName);
                Marshal.FreeCoTaskMem(c.UserName);
                Marshal.FreeCoTaskMem(c.CredentialBlob);
            }
        }
    }

    public class Credential
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Von CredRead/CredEnumerate gelieferter Speicher, freigegeben mit CredFree.
    /// </summary>
    public sealed class CredentialSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Passing true marks the memory as owned by this handle, so disposal or finalization calls
        /// ReleaseHandle and therefore CredFree.
        /// </summary>
        public CredentialSafeHandle() : base(true) { }

        protected override bool ReleaseHandle()
        {
            return Advapi32.CredFree(handle);
        }
    }
}
