/*
 * Defines NativeGenObject, a protobuf message that holds an optional Data sub-message, a flag and
 * three enum settings, together with the code that copies, compares, sizes, writes and reads it.
 * Writing goes from WriteTo into InternalWriteTo, which emits only fields that differ from their
 * zero default. Reading goes from Parser or MergeFrom into InternalMergeFrom, which dispatches on
 * wire tags. CalculateSize mirrors InternalWriteTo field for field, so the two must change
 * together. Tags that are not recognised are kept in _unknownFields and written back out, so such
 * data survives a round trip. A memberless GrpcServices class sits in a second namespace.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace MPClient {

  public sealed partial class NativeGenObject : pb::IMessage<NativeGenObject>
      , pb::IBufferMessage
      {
    /// <summary>
    /// The parser is shared by all callers. Each parse creates a fresh instance through the
    /// parameterless constructor and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<NativeGenObject> _parser = new pb::MessageParser<NativeGenObject>(() => new NativeGenObject());
    /// <summary>
    /// Holds fields read under tags this type does not recognise. It stays null until one is seen,
    /// and every method here treats null as empty.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<NativeGenObject> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 selects the second message type registered in the NativeGenObjectReflection file
      // descriptor. Reordering the messages there would point this at the wrong type.
      get { return global::MPClient.NativeGenObjectReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NativeGenObject() {
      // If no implementation of this partial method is supplied, the call compiles away.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NativeGenObject(NativeGenObject other) : this() {
      // Data is cloned, so the copy shares no mutable sub-message with the source. The bool and
      // enum fields are values and are copied directly.
      data_ = other.data_ != null ? other.data_.Clone() : null;
      isGraphic_ = other.isGraphic_;
      nativeGenObjectType_ = other.nativeGenObjectType_;
      itemType_ = other.itemType_;
      chainPosition_ = other.chainPosition_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public NativeGenObject Clone() {
      return new NativeGenObject(this);
    }

    /// <summary>Field number for the "data" field.</summary>
    public const int DataFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: it is neither written nor hashed.
    /// </summary>
    private global::MPClient.Data data_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPClient.Data Data {
      get { return data_; }
      set {
        data_ = value;
      }
    }

    /// <summary>Field number for the "isGraphic" field.</summary>
    public const int IsGraphicFieldNumber = 2;
    private bool isGraphic_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsGraphic {
      get { return isGraphic_; }
      set {
        isGraphic_ = value;
      }
    }

    /// <summary>Field number for the "nativeGenObjectType" field.</summary>
    public const int NativeGenObjectTypeFieldNumber = 3;
    /// <summary>
    /// Each enum field starts at its zero member, which proto3 treats as the default and never puts
    /// on the wire.
    /// </summary>
    private global::MPClient.NativeGenObject.Types.ObjectType nativeGenObjectType_ = global::MPClient.NativeGenObject.Types.ObjectType.Universal;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPClient.NativeGenObject.Types.ObjectType NativeGenObjectType {
      get { return nativeGenObjectType_; }
      set {
        nativeGenObjectType_ = value;
      }
    }

    /// <summary>Field number for the "itemType" field.</summary>
    public const int ItemTypeFieldNumber = 4;
    private global::MPClient.NativeGenObject.Types.TaskItemTypes itemType_ = global::MPClient.NativeGenObject.Types.TaskItemTypes.All;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPClient.NativeGenObject.Types.TaskItemTypes ItemType {
      get { return itemType_; }
      set {
        itemType_ = value;
      }
    }

    /// <summary>Field number for the "chainPosition" field.</summary>
    public const int ChainPositionFieldNumber = 5;
    private global::MPClient.NativeGenObject.Types.ObjectChain chainPosition_ = global::MPClient.NativeGenObject.Types.ObjectChain.Hybrid;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MPClient.NativeGenObject.Types.ObjectChain ChainPosition {
      get { return chainPosition_; }
      set {
        chainPosition_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a NativeGenObject, including null, becomes null here and so
      // compares unequal.
      return Equals(other as NativeGenObject);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(NativeGenObject other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise defers to Data's own Equals.
      if (!object.Equals(Data, other.Data)) return false;
      if (IsGraphic != other.IsGraphic) return false;
      if (NativeGenObjectType != other.NativeGenObjectType) return false;
      if (ItemType != other.ItemType) return false;
      if (ChainPosition != other.ChainPosition) return false;
      // Unknown fields take part in equality, so two messages with matching known fields but
      // different unrecognised data are unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only the fields that differ from their defaults. A field
      // left at its default therefore adds nothing, matching how it is serialized.
      int hash = 1;
      if (data_ != null) hash ^= Data.GetHashCode();
      if (IsGraphic != false) hash ^= IsGraphic.GetHashCode();
      if (NativeGenObjectType != global::MPClient.NativeGenObject.Types.ObjectType.Universal) hash ^= NativeGenObjectType.GetHashCode();
      if (ItemType != global::MPClient.NativeGenObject.Types.TaskItemTypes.All) hash ^= ItemType.GetHashCode();
      if (ChainPosition != global::MPClient.NativeGenObject.Types.ObjectChain.Hybrid) hash ^= ChainPosition.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes into InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (data_ != null) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10. WriteMessage
        // then writes the length prefix and the nested bytes.
        output.WriteRawTag(10);
        output.WriteMessage(Data);
      }
      if (IsGraphic != false) {
        // Tag 16 is field 2 as a varint: (2 << 3) | 0 = 16. Likewise 24, 32 and 40 below are
        // fields 3, 4 and 5.
        output.WriteRawTag(16);
        output.WriteBool(IsGraphic);
      }
      if (NativeGenObjectType != global::MPClient.NativeGenObject.Types.ObjectType.Universal) {
        output.WriteRawTag(24);
        // Enums are written as their int values, so renumbering a member changes what readers
        // decode.
        output.WriteEnum((int) NativeGenObjectType);
      }
      if (ItemType != global::MPClient.NativeGenObject.Types.TaskItemTypes.All) {
        output.WriteRawTag(32);
        output.WriteEnum((int) ItemType);
      }
      if (ChainPosition != global::MPClient.NativeGenObject.Types.ObjectChain.Hybrid) {
        output.WriteRawTag(40);
        output.WriteEnum((int) ChainPosition);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (data_ != null) {
        // Every tag here takes one byte, because field numbers 1 to 5 with their wire types fit in
        // a single varint byte. ComputeMessageSize already includes the nested message's length
        // prefix.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data);
      }
      if (IsGraphic != false) {
        // One tag byte plus one byte for the bool varint.
        size += 1 + 1;
      }
      if (NativeGenObjectType != global::MPClient.NativeGenObject.Types.ObjectType.Universal) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) NativeGenObjectType);
      }
      if (ItemType != global::MPClient.NativeGenObject.Types.TaskItemTypes.All) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ItemType);
      }
      if (ChainPosition != global::MPClient.NativeGenObject.Types.ObjectChain.Hybrid) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ChainPosition);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(NativeGenObject other) {
      // A null source merges as nothing.
      if (other == null) {
        return;
      }
      if (other.data_ != null) {
        // An empty Data is created and then merged into recursively. Fields set in both Data
        // objects combine, rather than other's Data replacing this one wholesale.
        if (data_ == null) {
          Data = new global::MPClient.Data();
        }
        Data.MergeFrom(other.Data);
      }
      // Only non-default values overwrite. For example, if other.ItemType is All and this.ItemType
      // is Head, this stays Head, so merging can never clear a set field back to its default.
      if (other.IsGraphic != false) {
        IsGraphic = other.IsGraphic;
      }
      if (other.NativeGenObjectType != global::MPClient.NativeGenObject.Types.ObjectType.Universal) {
        NativeGenObjectType = other.NativeGenObjectType;
      }
      if (other.ItemType != global::MPClient.NativeGenObject.Types.TaskItemTypes.All) {
        ItemType = other.ItemType;
      }
      if (other.ChainPosition != global::MPClient.NativeGenObject.Types.ObjectChain.Hybrid) {
        ChainPosition = other.ChainPosition;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage routes into InternalMergeFrom. Reading adds onto the current field values
      // instead of resetting them first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // The switch matches the whole tag, so any unlisted tag is stored verbatim. This
            // includes a known field number arriving with a different wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 in the input merges into the same Data instead of replacing it.
            if (data_ == null) {
              Data = new global::MPClient.Data();
            }
            input.ReadMessage(Data);
            break;
          }
          case 16: {
            IsGraphic = input.ReadBool();
            break;
          }
          case 24: {
            // The int is cast without a range check, so an unlisted number read from the wire is
            // kept as that raw number in the enum.
            NativeGenObjectType = (global::MPClient.NativeGenObject.Types.ObjectType) input.ReadEnum();
            break;
          }
          case 32: {
            ItemType = (global::MPClient.NativeGenObject.Types.TaskItemTypes) input.ReadEnum();
            break;
          }
          case 40: {
            ChainPosition = (global::MPClient.NativeGenObject.Types.ObjectChain) input.ReadEnum();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the NativeGenObject message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static partial class Types {
      /// <summary>
      /// Values of field 3. Universal (0) is the default and is never serialized.
      /// </summary>
      public enum ObjectType {
        [pbr::OriginalName("Universal")] Universal = 0,
        [pbr::OriginalName("Model")] Model = 1,
        [pbr::OriginalName("Mock")] Mock = 2,
        /// <summary>
        /// OriginalName keeps the underscore spelling, which JSON formatting uses, while the C#
        /// member name drops it.
        /// </summary>
        [pbr::OriginalName("Batch_SingleSession")] BatchSingleSession = 3,
        [pbr::OriginalName("Batch_IndividualSession")] BatchIndividualSession = 4,
        [pbr::OriginalName("Batch_CurrentRunningSession")] BatchCurrentRunningSession = 5,
      }

      /// <summary>
      /// Values of field 4. All (0) is the default and is never serialized.
      /// </summary>
      public enum TaskItemTypes {
        [pbr::OriginalName("All")] All = 0,
        [pbr::OriginalName("Head")] Head = 1,
        [pbr::OriginalName("Body")] Body = 2,
        [pbr::OriginalName("Foot")] Foot = 3,
      }

      /// <summary>
      /// Values of field 5. Hybrid (0) is the default and is never serialized.
      /// </summary>
      public enum ObjectChain {
        [pbr::OriginalName("Hybrid")] Hybrid = 0,
        [pbr::OriginalName("Start")] Start = 1,
        [pbr::OriginalName("Node")] Node = 2,
        [pbr::OriginalName("Tail")] Tail = 3,
        [pbr::OriginalName("PreRun")] PreRun = 4,
        [pbr::OriginalName("PostRun")] PostRun = 5,
      }

    }
    #endregion
  }
}
#endregion Messages

namespace GrpcServicesLib {
  public class GrpcServices {
    public GrpcServices() {

    }
  }
}

#endregion Designer generated code
