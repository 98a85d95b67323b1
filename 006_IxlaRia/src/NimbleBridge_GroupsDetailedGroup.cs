/*
 * Extends the group handle wrapper for groups that carry details, where GetDetails fetches a
 * native details object and converts it into the managed NimbleBridge_GroupsGroupDetails type.
 */
using System;
using System.Runtime.InteropServices;

public class NimbleBridge_GroupsDetailedGroup : NimbleBridge_GroupsGroup
{
  [DllImport("NimbleCInterface")]
  static extern NimbleBridge_GroupsGroupDetailsImpl NimbleBridge_DetailedGroup_getDetails(
    NimbleBridge_GroupsDetailedGroup wrapper);

  internal NimbleBridge_GroupsDetailedGroup(IntPtr handle) : base(handle)
  {
  }

  public NimbleBridge_GroupsGroupDetails GetDetails()
  {
    return NimbleBridge_DetailedGroup_getDetails(this).ToGroupDetails();
  }
}
