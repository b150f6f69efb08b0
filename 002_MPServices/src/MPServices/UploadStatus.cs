/*
 * Lists the four upload results as a protobuf enum. Ok is the zero value, so it is the default for
 * any field of this type and is left off the wire.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Enums
namespace MPServices {

  public enum UploadStatus {
    [pbr::OriginalName("Ok")] Ok = 0,
    [pbr::OriginalName("AlreadyExists")] AlreadyExists = 1,
    [pbr::OriginalName("MissingContent")] MissingContent = 2,
    [pbr::OriginalName("UnzipError")] UnzipError = 3,
  }

}
#endregion Enums

#endregion Designer generated code
