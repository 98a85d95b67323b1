/*
 * Wraps a native friend-user object from NimbleCInterface in a SafeHandle, so closing or
 * finalizing the wrapper calls the native dispose export, and the properties pass the wrapper
 * itself to native getters for the user id and display name.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_FriendsUser : SafeHandle
{
  [DllImport("NimbleCInterface")]
  static extern void NimbleBridge_FriendsUser_dispose(NimbleBridge_FriendsUser wrapper);

  [DllImport("NimbleCInterface")]
  static extern string NimbleBridge_FriendsUser_getUserId(
    NimbleBridge_FriendsUser wrapper);

  [DllImport("NimbleCInterface")]
  static extern string NimbleBridge_FriendsUser_getDisplayName(
    NimbleBridge_FriendsUser wrapper);

  internal NimbleBridge_FriendsUser(IntPtr handle) : base(IntPtr.Zero, true)
  {
    SetHandle(handle);
  }

  public override bool IsInvalid
  {
    // A zero pointer counts as invalid, so ReleaseHandle, and with it the native dispose call, is
    // skipped for it.
    get { return IsClosed || handle == IntPtr.Zero; }
  }

  protected override bool ReleaseHandle()
  {
    NimbleBridge_FriendsUser_dispose(this);
    return true;
  }

  public string UserId
  {
    get
    {
      return NimbleBridge_FriendsUser_getUserId(this);
    }
  }

  public string DisplayName
  {
    get
    {
      return NimbleBridge_FriendsUser_getDisplayName(this);
    }
  }
}
