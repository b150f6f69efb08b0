/*
 * Registers the descriptor for a command-execution request and its result, and defines the request
 * message. The static reflection class decodes the embedded descriptor bytes once. It links them
 * to the log, native-object and execution-results descriptors and binds each message to its CLR
 * type and property names. ExecuteCommandRequest carries two optional sub-messages, obj and log.
 * Null marks either one as absent, and serialization, sizing, hashing and merging all branch on
 * that null. Merging or parsing into an existing request merges into its sub-messages instead of
 * replacing them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MPServices
{
  /// <summary>Holder for reflection information generated from ExecuteCommandService.proto</summary>
  public static class ExecuteCommandServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for ExecuteCommandService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once by the static constructor, which runs before the first read of Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ExecuteCommandServiceReflection() {
      // The base64 text is decoded into the serialized descriptor bytes that FromGeneratedCode
      // parses.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJQcm90b3MvRXhlY3V0ZUNvbW1hbmRTZXJ2aWNlLnByb3RvEgpNUFNlcnZp",
            "Y2VzGhdwcm90b3MvTG9nU2VydmljZS5wcm90bxoccHJvdG9zL05hdGl2ZUdl",
            "bk9iamVjdC5wcm90bxodcHJvdG9zL0V4ZWN1dGlvblJlc3VsdHMucHJvdG8i",
            "ZAoVRXhlY3V0ZUNvbW1hbmRSZXF1ZXN0EiYKA29iahgBIAEoCzIZLk1QQ2xp",
            "ZW50Lk5hdGl2ZUdlbk9iamVjdBIjCgNsb2cYAiABKAsyFi5NUFNlcnZpY2Vz",
            "LkxvZ1JlcXVlc3QiPAoNQ29tbWFuZFJlc3VsdBIrCgdyZXN1bHRzGAEgASgL",
            "MhouTVBTZXJ2ZXIuRXhlY3V0aW9uUmVzdWx0czJcCghFeGVjdXRvchJQCg5F",
            "eGVjdXRlQ29tbWFuZBIhLk1QU2VydmljZXMuRXhlY3V0ZUNvbW1hbmRSZXF1",
            "ZXN0GhkuTVBTZXJ2aWNlcy5Db21tYW5kUmVzdWx0IgBiBnByb3RvMw=="));
      // Resolving the three dependency descriptors first runs their own static constructors. The
      // type-info entries must follow the order of messages in the descriptor, so
      // ExecuteCommandRequest sits at index 0 and CommandResult at index 1, each with the property
      // names used to reach its fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::MPServices.LogServiceReflection.Descriptor, global::MPClient.NativeGenObjectReflection.Descriptor, global::MPServer.ExecutionResultsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::MPServices.ExecuteCommandRequest), global::MPServices.ExecuteCommandRequest.Parser, new[]{ "Obj", "Log" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MPServices.CommandResult), global::MPServices.CommandResult.Parser, new[]{ "Results" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class ExecuteCommandRequest : pb::IMessage<ExecuteCommandRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each parse starts from a fresh empty request built by this factory.
    /// </summary>
    private static readonly pb::MessageParser<ExecuteCommandRequest> _parser = new pb::MessageParser<ExecuteCommandRequest>(() => new ExecuteCommandRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ExecuteCommandRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Relies on this message being at index 0 in the file, matching the first entry in the
      // type-info array above.
      get { return global::MPServices.ExecuteCommandServiceReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteCommandRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteCommandRequest(ExecuteCommandRequest other) : this() {
      // Sub-messages are cloned, not shared, so the copy can be changed without affecting the
      // original; an absent one stays null.
      obj_ = other.obj_ != null ? other.obj_.Clone() : null;
      log_ = other.log_ != null ? other.log_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ExecuteCommandRequest Clone() {
      return new ExecuteCommandRequest(this);
    }

    /// <summary>Field number for the "obj" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ObjFieldNumber = 1;
    /// <summary>
    /// Null means field 1 is absent; unlike the string fields in StatusInfo, the setter accepts
    /// null, which clears the field.
    /// </summary>
    private global::MPClient.NativeGenObject obj_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPClient.NativeGenObject Obj {
      get { return obj_; }
      set {
        obj_ = value;
      }
    }

    /// <summary>Field number for the "log" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int LogFieldNumber = 2;
    /// <summary>
    /// Null means field 2 is absent; it is set and cleared the same way as Obj.
    /// </summary>
    private global::MPServices.LogRequest log_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPServices.LogRequest Log {
      get { return log_; }
      set {
        log_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ExecuteCommandRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ExecuteCommandRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles one or both sides being null before calling the message's own
      // Equals.
      if (!object.Equals(Obj, other.Obj)) return false;
      if (!object.Equals(Log, other.Log)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Only present sub-messages contribute to the hash; this matches Equals, which also tells a
      // missing sub-message apart from an empty one.
      if (obj_ != null) hash ^= Obj.GetHashCode();
      if (log_ != null) hash ^= Log.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (obj_ != null) {
        // Tag 10 = (1 << 3) | 2 and tag 18 = (2 << 3) | 2: both sub-messages are length-delimited,
        // and WriteMessage writes the length prefix before the body.
        output.WriteRawTag(10);
        output.WriteMessage(Obj);
      }
      if (log_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Log);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (obj_ != null) {
        // Counts 1 tag byte plus ComputeMessageSize, which covers the length prefix and the nested
        // bytes, so an empty but present sub-message still costs 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Obj);
      }
      if (log_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Log);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ExecuteCommandRequest other) {
      if (other == null) {
        return;
      }
      // A present source sub-message is merged field by field into this one, after an empty target
      // is created if needed, so this request never holds a reference to other's instance.
      if (other.obj_ != null) {
        if (obj_ == null) {
          Obj = new global::MPClient.NativeGenObject();
        }
        Obj.MergeFrom(other.Obj);
      }
      if (other.log_ != null) {
        if (log_ == null) {
          Log = new global::MPServices.LogRequest();
        }
        Log.MergeFrom(other.Log);
      }
      // Unknown fields from other are added to this request's set; the helper handles null on
      // either side.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags are kept and written back out with the message.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Reading field 1 again merges into the existing object instead of replacing it, so
            // split occurrences combine into one message.
            if (obj_ == null) {
              Obj = new global::MPClient.NativeGenObject();
            }
            input.ReadMessage(Obj);
            break;
          }
          case 18: {
            if (log_ == null) {
              Log = new global::MPServices.LogRequest();
            }
            input.ReadMessage(Log);
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
