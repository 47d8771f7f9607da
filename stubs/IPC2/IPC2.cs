// Stand-in for the Optris PI Connect IPC wrapper (class IPC2 over the native ImagerIPC2.dll),
// which talks to a thermal camera through the vendor's server; neither is here. There is no
// camera: Init fails with E_FAIL, every other call reports the same, and no callback ever fires.
using System;
using System.Runtime.InteropServices;

public class IPC2
{
    private const int E_FAIL = unchecked((int)0x80004005);

    public delegate Int32 delOnServerStopped(Int32 reason);
    public delegate Int32 delOnFrameInit(Int32 frameWidth, Int32 frameHeight, Int32 frameDepth);
    public delegate Int32 delOnNewFrameEx2(IntPtr data, IntPtr metadata);
    public delegate Int32 delOnInitCompleted();

    [StructLayout(LayoutKind.Sequential)]
    public struct FCOORD
    {
        public float x, y;
    }

    /// <summary>What comes with each frame; only the hottest point is read.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FrameMetadata2
    {
        public FCOORD HotSpot;
    }

    // The callbacks are kept here so they stay referenced while the device holds them.
    public delOnServerStopped OnServerStopped;
    public delOnFrameInit OnFrameIRInit;
    public delOnNewFrameEx2 OnNewFrameIREx2;
    public delOnInitCompleted OnInitCompleted;

    public IPC2(int count) { }

    /// <summary>Finds no camera at index.</summary>
    public static int Init(ushort index, string partnerName)
    {
        return E_FAIL;
    }

    public static int Run(ushort index)
    {
        return E_FAIL;
    }

    public static int Release(ushort index)
    {
        return E_FAIL;
    }

    public static uint GetSerialNumber(ushort index)
    {
        return 0;
    }

    public static ushort GetIPCMode(ushort index)
    {
        return 0;
    }

    /// <summary>No camera, so no reading: 0.</summary>
    public static float GetTempTarget(ushort index)
    {
        return 0;
    }

    public static int SetFixedTempAmbient(ushort index, float value)
    {
        return E_FAIL;
    }

    public static int SetCallback_OnServerStopped(ushort index, delOnServerStopped callback)
    {
        return E_FAIL;
    }

    public static int SetCallback_OnFrameInit(ushort index, delOnFrameInit callback)
    {
        return E_FAIL;
    }

    public static int SetCallback_OnNewFrameEx2(ushort index, delOnNewFrameEx2 callback)
    {
        return E_FAIL;
    }

    public static int SetCallback_OnInitCompleted(ushort index, delOnInitCompleted callback)
    {
        return E_FAIL;
    }
}
