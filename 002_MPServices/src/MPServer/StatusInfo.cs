/*
 * Holds one status message in the protobuf wire format: a string-to-string map of user variables,
 * six string fields, an enum action and a list of report file paths, each under a fixed field
 * number. The properties feed three paths. InternalWriteTo and CalculateSize turn the fields into
 * bytes and a matching byte count, InternalMergeFrom reads tags back into the same fields, and
 * MergeFrom(StatusInfo) combines two instances in memory. Each path skips a field at its default
 * (empty string, Universal or empty collection), so defaults never reach the wire, while
 * unrecognised tags are kept in _unknownFields and written out again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MPServer
{
  #region Messages
  /// <summary>
  /// Implements both the stream-based and the buffer-based protobuf interfaces; the public WriteTo
  /// and MergeFrom(CodedInputStream) only delegate to the explicit IBufferMessage methods further
  /// down.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGenerated]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class StatusInfo : pb::IMessage<StatusInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh empty instance, so parsed messages
    /// never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<StatusInfo> _parser = new pb::MessageParser<StatusInfo>(() => new StatusInfo());
    /// <summary>
    /// Holds fields read from the wire whose tags this type does not recognise; it stays null until
    /// the first such field, which is why each use checks for null or goes through UnknownFieldSet
    /// helpers that accept null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<StatusInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 means this type must stay the first message type in the file descriptor exposed by
      // StatusInfoReflection.
      get { return global::MPServer.StatusInfoReflection.Descriptor.MessageTypes[0]; }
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
    public StatusInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StatusInfo(StatusInfo other) : this() {
      // The map and the list are cloned so that later edits to the copy do not touch the original;
      // strings and the enum can simply be assigned because they are immutable.
      userVariables_ = other.userVariables_.Clone();
      mPExecutionResult_ = other.mPExecutionResult_;
      mPActions_ = other.mPActions_;
      action_ = other.action_;
      logMsg_ = other.logMsg_;
      cost_ = other.cost_;
      type_ = other.type_;
      exportFilePath_ = other.exportFilePath_;
      reportFilePaths_ = other.reportFilePaths_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public StatusInfo Clone() {
      return new StatusInfo(this);
    }

    /// <summary>Field number for the "UserVariables" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int UserVariablesFieldNumber = 1;
    /// <summary>
    /// Map entries are encoded as nested records under outer tag 10 (field 1, wire type 2); inside
    /// each entry the key uses tag 10 and the value tag 18, both defaulting to the empty string.
    /// Example: 18 = (2 &lt;&lt; 3) | 2, field 2 with the length-delimited wire type.
    /// </summary>
    private static readonly pbc::MapField<string, string>.Codec _map_userVariables_codec
        = new pbc::MapField<string, string>.Codec(pb::FieldCodec.ForString(10, ""), pb::FieldCodec.ForString(18, ""), 10);
    /// <summary>
    /// Read-only reference, so the map is never null; callers change entries through the returned
    /// MapField instead of replacing it.
    /// </summary>
    private readonly pbc::MapField<string, string> userVariables_ = new pbc::MapField<string, string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::MapField<string, string> UserVariables {
      get { return userVariables_; }
    }

    /// <summary>Field number for the "MPExecutionResult" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int MPExecutionResultFieldNumber = 2;
    private string mPExecutionResult_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MPExecutionResult {
      get { return mPExecutionResult_; }
      set {
        // Null is rejected with an exception, which keeps the Length checks in hashing, sizing,
        // writing and merging from ever meeting a null string; the same check guards each string
        // setter below.
        mPExecutionResult_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "MPActions" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int MPActionsFieldNumber = 3;
    private string mPActions_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MPActions {
      get { return mPActions_; }
      set {
        mPActions_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Action" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ActionFieldNumber = 4;
    /// <summary>
    /// Defaults to Universal (0), the value treated as unset: it is neither written nor hashed, and
    /// merging from an instance holding Universal leaves this one unchanged.
    /// </summary>
    private global::MPServer.StatusInfo.Types.Actions action_ = global::MPServer.StatusInfo.Types.Actions.Universal;
    /// <summary>
    /// Action
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPServer.StatusInfo.Types.Actions Action {
      get { return action_; }
      set {
        // No range check: a number outside the two named members can be stored through a cast, and
        // it is written back as the same integer.
        action_ = value;
      }
    }

    /// <summary>Field number for the "LogMsg" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int LogMsgFieldNumber = 5;
    private string logMsg_ = "";
    /// <summary>
    /// Log
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LogMsg {
      get { return logMsg_; }
      set {
        logMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Cost" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int CostFieldNumber = 6;
    private string cost_ = "";
    /// <summary>
    /// Cost
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Cost {
      get { return cost_; }
      set {
        cost_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "Type" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int TypeFieldNumber = 7;
    private string type_ = "";
    /// <summary>
    /// Type
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Type {
      get { return type_; }
      set {
        type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ExportFilePath" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ExportFilePathFieldNumber = 8;
    private string exportFilePath_ = "";
    /// <summary>
    /// Export File
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ExportFilePath {
      get { return exportFilePath_; }
      set {
        exportFilePath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "ReportFilePaths" field.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ReportFilePathsFieldNumber = 9;
    /// <summary>
    /// Tag 74 = (9 &lt;&lt; 3) | 2; each list element is written as its own length-delimited entry
    /// under this tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_reportFilePaths_codec
        = pb::FieldCodec.ForString(74);
    private readonly pbc::RepeatedField<string> reportFilePaths_ = new pbc::RepeatedField<string>();
    /// <summary>
    /// Report files
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> ReportFilePaths {
      // Like UserVariables, exposed as a live collection with no setter.
      get { return reportFilePaths_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as StatusInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(StatusInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The collection checks use MapField and RepeatedField equality, which compare contents; the
      // enum and the strings are compared by value.
      if (!UserVariables.Equals(other.UserVariables)) return false;
      if (MPExecutionResult != other.MPExecutionResult) return false;
      if (MPActions != other.MPActions) return false;
      if (Action != other.Action) return false;
      if (LogMsg != other.LogMsg) return false;
      if (Cost != other.Cost) return false;
      if (Type != other.Type) return false;
      if (ExportFilePath != other.ExportFilePath) return false;
      if(!reportFilePaths_.Equals(other.reportFilePaths_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the two collection hashes and each non-default scalar; skipping
      // empty strings and Universal keeps the hash consistent with Equals, which treats them the
      // same as unset.
      int hash = 1;
      hash ^= UserVariables.GetHashCode();
      if (MPExecutionResult.Length != 0) hash ^= MPExecutionResult.GetHashCode();
      if (MPActions.Length != 0) hash ^= MPActions.GetHashCode();
      if (Action != global::MPServer.StatusInfo.Types.Actions.Universal) hash ^= Action.GetHashCode();
      if (LogMsg.Length != 0) hash ^= LogMsg.GetHashCode();
      if (Cost.Length != 0) hash ^= Cost.GetHashCode();
      if (Type.Length != 0) hash ^= Type.GetHashCode();
      if (ExportFilePath.Length != 0) hash ^= ExportFilePath.GetHashCode();
      hash ^= reportFilePaths_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Returns the JSON diagnostic form of the message, intended for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the whole message to the output stream, which calls back into InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in field-number order, 1 through 9, followed by the unknown fields; an empty
      // map writes nothing.
      userVariables_.WriteTo(ref output, _map_userVariables_codec);
      if (MPExecutionResult.Length != 0) {
        // Tag 18 = (2 << 3) | 2: field 2, length-delimited. Each string tag below follows the same
        // rule; for example, field 8 gives (8 << 3) | 2 = 66.
        output.WriteRawTag(18);
        output.WriteString(MPExecutionResult);
      }
      if (MPActions.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(MPActions);
      }
      if (Action != global::MPServer.StatusInfo.Types.Actions.Universal) {
        // Tag 32 = (4 << 3) | 0: field 4 as a varint, since an enum is sent as its integer value.
        output.WriteRawTag(32);
        output.WriteEnum((int) Action);
      }
      if (LogMsg.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(LogMsg);
      }
      if (Cost.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(Cost);
      }
      if (Type.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Type);
      }
      if (ExportFilePath.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(ExportFilePath);
      }
      // Writes one tag-74 entry per path; an empty list writes nothing.
      reportFilePaths_.WriteTo(ref output, _repeated_reportFilePaths_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must count exactly the bytes that InternalWriteTo emits, field for field, so a field added
      // to one method has to be added to the other as well.
      int size = 0;
      size += userVariables_.CalculateSize(_map_userVariables_codec);
      if (MPExecutionResult.Length != 0) {
        // The 1 is the tag byte: every field number here is below 16, so its tag fits in one byte,
        // and ComputeStringSize adds the length prefix and the UTF-8 bytes. Example: "ok" costs 1
        // + 1 + 2 = 4 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MPExecutionResult);
      }
      if (MPActions.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MPActions);
      }
      if (Action != global::MPServer.StatusInfo.Types.Actions.Universal) {
        // The enum size is the varint size of its integer value, so Model (1) costs 1 + 1 = 2
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Action);
      }
      if (LogMsg.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LogMsg);
      }
      if (Cost.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Cost);
      }
      if (Type.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
      }
      if (ExportFilePath.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExportFilePath);
      }
      size += reportFilePaths_.CalculateSize(_repeated_reportFilePaths_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(StatusInfo other) {
      // A null source is ignored instead of throwing.
      if (other == null) {
        return;
      }
      // Entries from other are added to this map; for a key present in both, other's value is
      // kept.
      userVariables_.MergeFrom(other.userVariables_);
      // Scalars are copied only when other holds a non-default value, so merging can set a field
      // but never clear it back to empty or Universal.
      if (other.MPExecutionResult.Length != 0) {
        MPExecutionResult = other.MPExecutionResult;
      }
      if (other.MPActions.Length != 0) {
        MPActions = other.MPActions;
      }
      if (other.Action != global::MPServer.StatusInfo.Types.Actions.Universal) {
        Action = other.Action;
      }
      if (other.LogMsg.Length != 0) {
        LogMsg = other.LogMsg;
      }
      if (other.Cost.Length != 0) {
        Cost = other.Cost;
      }
      if (other.Type.Length != 0) {
        Type = other.Type;
      }
      if (other.ExportFilePath.Length != 0) {
        ExportFilePath = other.ExportFilePath;
      }
      // Paths are appended, not replaced, so merging the same source twice duplicates its entries.
      reportFilePaths_.Add(other.reportFilePaths_);
      // Unknown fields from both sides are combined; the helper copes with either side being null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Goes through the stream into InternalMergeFrom; parsing into an existing instance merges
      // with its contents instead of replacing them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 when the input ends, which stops the loop; a field may appear more than
      // once, and for the strings and the enum the last occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, including a known field number sent with a different wire type
            // (which yields a different tag), are stored so they survive a later write.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Each tag-10 occurrence carries one map entry and adds it to the map, so a repeated
            // key overwrites the earlier value.
            userVariables_.AddEntriesFrom(ref input, _map_userVariables_codec);
            break;
          }
          case 18: {
            MPExecutionResult = input.ReadString();
            break;
          }
          case 26: {
            MPActions = input.ReadString();
            break;
          }
          case 32: {
            // The raw integer is cast without validation, so values beyond the declared members
            // are kept as they are.
            Action = (global::MPServer.StatusInfo.Types.Actions) input.ReadEnum();
            break;
          }
          case 42: {
            LogMsg = input.ReadString();
            break;
          }
          case 50: {
            Cost = input.ReadString();
            break;
          }
          case 58: {
            Type = input.ReadString();
            break;
          }
          case 66: {
            ExportFilePath = input.ReadString();
            break;
          }
          case 74: {
            // Each tag-74 occurrence appends one path, which preserves the order on the wire.
            reportFilePaths_.AddEntriesFrom(ref input, _repeated_reportFilePaths_codec);
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the StatusInfo message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Action values; Universal is 0 and is therefore the default that is never serialized.
      /// </summary>
      public enum Actions {
        [pbr::OriginalName("UNIVERSAL")] Universal = 0,
        [pbr::OriginalName("MODEL")] Model = 1,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
