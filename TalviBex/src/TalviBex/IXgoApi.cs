/*
 * Declares the connection part of the partial IXgoApi interface, to which other partial
 * declarations may add members, and a three-method storage contract.
 */
using System;
using TalviBex;

namespace TalviBex {
    public partial interface IXgoApi {
        IntPtr Connect();
        void AppInitialize();
        void AppClose();
    };

    public interface IDeportedStorage {
        bool GetNative();
        bool GetText();
        bool Validate();
    };
}
