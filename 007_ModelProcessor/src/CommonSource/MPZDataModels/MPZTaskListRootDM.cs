using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using GTViewModelPalette.Attributes;
using CyraRel;
using CyraRel.Attributes;
using CyraRel.Exceptions;
using CyraRel.Interfaces;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Tasks;
using ModelProcessor.Tasks.TaskGroup.TaskGroupModes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    /// <summary>
    /// Root of one task list. It holds four fixed groups (head, body, foot, resources), a
    /// description and a ribbon. Children is empty and IsLeaf is true, so the groups are never
    /// exposed as tree children.
    /// </summary>
    [GTXmlType("ActionList")]
    [MPZTreeViewModel(typeof(MPZTaskListRootVM))]
    [HideFromPalette]
    public sealed class MPZTaskListRootDM : AbsMPZNodeDM, IEquatable<MPZTaskListRootDM>, IDeepCopyable<MPZTaskListRootDM>, ICustomXmlSerialize
    {
        /// <summary>
        /// Tags are read once, when the type initializes, from each group type's GTXmlType
        /// attribute. If one of those types loses the attribute, this class fails to initialize.
        /// </summary>
        private static readonly string HeadTag = typeof(TaskHeadDM).GetCustomAttribute<GTXmlType>().XmlTypeId;
        private static readonly string BodyTag = typeof(TaskBodyDM).GetCustomAttribute<GTXmlType>().XmlTypeId;
        private static readonly string FootTag = typeof(TaskFootDM).GetCustomAttribute<GTXmlType>().XmlTypeId;
        private static readonly string ResourcesTag = typeof(TaskResourcesDM).GetCustomAttribute<GTXmlType>().XmlTypeId;
        private static readonly string RibbonTag = typeof(MPZRibbonDM).GetCustomAttribute<GTXmlType>().XmlTypeId;
        private TaskHeadDM _head = new TaskHeadDM();
        private TaskResourcesDM _resources = new TaskResourcesDM();
        private TaskBodyDM _body = new TaskBodyDM();
        private TaskFootDM _foot = new TaskFootDM();
        /// <summary>
        /// Starts as an empty string rather than null, because Equals and ToString use it directly.
        /// </summary>
        private string _description = "";
        public MPZRibbonDM Ribbon { get; set; } = new MPZRibbonDM();


        /// <summary>
        /// Only the deserializer should call this. FileName stays "Untitled" and every group starts
        /// empty until the XML fills them.
        /// </summary>
        [Obsolete("Do not use this constructor! This is only applicable to deserialization!")]
        public MPZTaskListRootDM() : base("Untitled") { }

        /// <summary>
        /// Gives the new list fresh, empty groups.
        /// </summary>
        internal MPZTaskListRootDM(string fileNameWithoutExtension) : this(fileNameWithoutExtension, new TaskHeadDM(), new TaskBodyDM(), new TaskFootDM(), new TaskResourcesDM())
        { }

        /// <summary>
        /// ActionList have no children.
        /// </summary>
        public override ObservableCollection<AbsMPZNodeDM> Children => [];

        /// <summary>
        /// Instantiates the <see cref="MPZTaskListRootDM"/> class. The user to specify a <paramref name="fileNameWithoutExtension"/> for
        /// the <see cref="AbsMPZNodeDM.FileName"/> and the <paramref name="head"/>, <paramref name="body"/>, <paramref name="foot"/> and <paramref name="resources"/>
        /// for the corresponding properties of this class.
        /// </summary>
        /// <param name="fileNameWithoutExtension"></param>
        /// <param name="head"></param>
        /// <param name="body"></param>
        /// <param name="foot"></param>
        /// <param name="resources"></param>
        internal MPZTaskListRootDM(string fileNameWithoutExtension, TaskHeadDM head, TaskBodyDM body, TaskFootDM foot, TaskResourcesDM resources) : base(fileNameWithoutExtension)
        {
            this._head = head;
            this._body = body;
            this._foot = foot;
            this._resources = resources;
        }

        /// <summary>
        /// Holds the head of this data model. This is represented by a double-empty-parameter tree node in M++.
        /// </summary>
        internal TaskHeadDM Head => this._head;

        /// <summary>
        /// Adds a child to the <see cref="Head"/> node.
        /// </summary>
        /// <param name="child"></param>
        /// <exception cref="ArgumentNullException"><paramref name="child"/> is <see langword="null"/>.</exception>
        /// <exception cref="LimitedNestingException"><paramref name="child"/> is another
        /// <see cref="AbsTaskGroupDM"/>, but there is already a <see cref="AbsTaskGroupDM"/> in this <see cref="AbsTaskNodeDM"/> (<paramref name="head"/>, <paramref name="body"/>, <paramref name="foot"/> or <paramref name="resources"/>).
        /// </exception>
        internal void AddChildToHeader(AbsTaskNodeDM child)
        {
            // Checked here so the exception names this method's parameter rather than one inside
            // the group.
            child = child ?? throw new ArgumentNullException(nameof(child), "Parameter cannot be null.");
            this._head.AddChild(child);
        }

        /// <summary>
        /// Holds the resources of this data model. This is represented by the third empty token pair in M++.
        /// </summary>
        internal TaskResourcesDM Resources => this._resources;

        /// <summary>
        /// Adds a child to the <see cref="Resources"/> node.
        /// </summary>
        /// <param name="child"></param>
        /// <exception cref="ArgumentNullException"><paramref name="child"/> is <see langword="null"/>.</exception>
        /// <exception cref="LimitedNestingException">
        /// <paramref name="child"/> is another <see cref="AbsTaskGroupDM"/>, but there is already a <see cref="AbsTaskGroupDM"/> in this <see cref="AbsTaskNodeDM"/>
        /// (<paramref name="head"/>, <paramref name="body"/>, <paramref name="foot"/> or <paramref name="resources"/>).
        /// </exception>
        internal void AddChildToResources(AbsTaskNodeDM child)
        {
            child = child ?? throw new ArgumentNullException(nameof(child), "Parameter cannot be null.");
            this._resources.AddChild(child);
        }

        /// <summary>
        /// Holds the body of this data model. This is represented by the fifth empty token pair in M++.
        /// </summary>
        internal TaskBodyDM Body => this._body;

        /// <summary>
        /// Adds a child to the <see cref="Body"/> node.
        /// </summary>
        /// <param name="child"></param>
        /// <exception cref="ArgumentNullException"><paramref name="child"/> is <see langword="null"/>.</exception>
        /// <exception cref="LimitedNestingException">
        /// <paramref name="child"/> is another <see cref="AbsTaskGroupDM"/>, but there is already a <see cref="AbsTaskGroupDM"/> in this <see cref="AbsTaskNodeDM"/> (<paramref name="head"/>,
        /// <paramref name="body"/>, <paramref name="foot"/> or <paramref name="resources"/>).
        /// </exception>
        internal void AddChildToBody(AbsTaskNodeDM child)
        {
            child = child ?? throw new ArgumentNullException(nameof(child), "Parameter cannot be null.");
            this._body.AddChild(child);
        }

        /// <summary>
        /// Holds the footer of this data model. This is represented by the fourth empty token pair in M++.
        /// </summary>
        internal TaskFootDM Foot => this._foot;

        /// <summary>
        /// Adds a child to the <see cref="Foot"/> node.
        /// </summary>
        /// <param name="child"></param>
        /// <exception cref="ArgumentNullException"><paramref name="child"/> is <see langword="null"/>.</exception>
        /// <exception cref="LimitedNestingException">
        /// <paramref name="child"/> is another <see cref="AbsTaskGroupDM"/>, but there is already a <see cref="AbsTaskGroupDM"/> in this <see cref="AbsTaskNodeDM"/>
        /// (<paramref name="head"/>, <paramref name="body"/>, <paramref name="foot"/> or <paramref name="resources"/>).
        /// </exception>
        internal void AddChildToFoot(AbsTaskNodeDM child)
        {
            child = child ?? throw new ArgumentNullException(nameof(child), "Parameter cannot be null.");
            this._foot.AddChild(child);
        }

        /// <summary>
        /// The description of the action list..
        /// </summary>
        public string Description { get => this._description; set => this._description = value; }

        /// <summary>
        /// True if any group has children, even though Children itself is always empty.
        /// </summary>
        internal override bool HasChildren => this._head.HasChildren || this._body.HasChildren || this._foot.HasChildren || this._resources.HasChildren;

        /// <summary>
        /// The <see cref="MPZTaskListRootDM"/> is the model in the MPZ that will be "exploded" into a standard MPX file, which will be parsed
        /// by M++ for execution. Therefore, this node is responsible for serializing to a MPX.
        /// </summary>
        internal override void WriteMPX(string path, IDataWriter<System.Xml.XmlWriter> writer)
        {
            // The file name must follow the same rule as ReadMPX, or a written list cannot be
            // found again. For example, FileName "Main" with path "out" gives "out/Main.xml".
            var file = Path.Combine(path, this.FileName + ".xml");
            writer.ExportTask(this, file);
        }

        /// <summary>
        /// The <see cref="MPZTaskListRootDM"/> class is the root node of the MPP, and is responsible for serializing to a MPX file.
        /// This method assumes that the reader has called the appropriate deserializer for a <see cref="MPZTaskListRootDM"/>, it then sets itself to the
        /// deserialized instance.
        /// </summary>
        internal override void ReadMPX(string mpzRootFolder, IDataReader<System.Xml.XmlReader> reader)
        {
            var file = Path.Combine(mpzRootFolder, this.FileName + ".xml");
            MPZTaskListRootDM importedInstance = reader.ImportTaskList(file);
            // Takes over the imported instance's groups and ribbon by reference. Nothing is
            // copied.
            this.ShallowCloneFrom(importedInstance);
        }

        /// <inheritdoc cref="CloneFrom(object)"/>
        private void ShallowCloneFrom(MPZTaskListRootDM instance)
        {
            // Base state is copied first, then the references are shared with the source. A change
            // made through either object shows in both.
            base.CloneFrom(instance);
            this._head = instance._head;
            this._body = instance._body;
            this._foot = instance._foot;
            this._resources = instance._resources;
            this._description = instance._description;
            this.Ribbon = instance.Ribbon;
        }

        internal override bool IsLeaf => true;

        /// <inheritdoc/>
        public override void CloneFrom(object instance)
        {
            // Order matters. The shallow copy must run first so that each Clone below copies the
            // source's group, and the result then shares no group or ribbon with the source.
            this.ShallowCloneFrom((MPZTaskListRootDM)instance);
            // Deep copy
            this._head = this._head.Clone();
            this._body = this._body.Clone();
            this._foot = this._foot.Clone();
            this._resources = this._resources.Clone();
            this._description = new string(this._description.AsSpan());
            this.Ribbon = this.Ribbon.Clone();
        }

        /// <inheritdoc/>
        public override MPZTaskListRootDM Clone()
        {
            // The internal constructor's empty groups are immediately replaced by CloneFrom.
            var clone = new MPZTaskListRootDM(this.FileName);
            clone.CloneFrom(this);
            return clone;
        }

        internal override bool IsSubFolder => false;

        /// <inheritdoc/>
        public bool Equals(MPZTaskListRootDM? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equal only when the base state, all four groups, the description (ordinal,
            // case-sensitive) and the ribbon all match.
            return base.Equals(other)
                   && this._head.Equals(other._head) && this._body.Equals(other._body) && 
                   this._foot.Equals(other._foot) && this._resources.Equals(other._resources) && this._description.Equals(other._description) && this.Ribbon.Equals(other.Ribbon);
        }

        /// <inheritdoc/>
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type check. An instance of another type is never equal, even if its
            // contents match.
            return obj.GetType() == this.GetType() && this.Equals((MPZTaskListRootDM)obj);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return $"Action List (ActionHead: {this._head} | ActionBody: {this._body} | Footer: {this._foot} | Resources: {this._resources} "
                + $"| Description: {this._description}) with Ribbon : {this.Ribbon}";
        }

        public override bool CanBeDeleted => true;

        /// <summary>
        /// Writes the groups in the order head, body, foot, resources, then Description, then ID,
        /// then the ribbon. The reader below accepts the children in any order.
        /// </summary>
        public void CustomSerializeToXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(this.GetType().GetCustomAttribute<GTXmlType>().XmlTypeId);

            object[] tasks = [this._head, this._body, this._foot, this._resources];

            foreach (var taskGroup in tasks)
            {
                // A new serializer is built for each group, each loading this assembly, so the
                // group types can be resolved by tag.
                CyraRel<object> serializer = new();
                serializer.LoadAssembly(typeof(MPZTaskListRootDM).Assembly);
                serializer.WriteObject(writer, taskGroup);
            }

            writer.WriteStartElement("Description");
            writer.WriteValue(this._description);
            writer.WriteEndElement();

            writer.WriteStartElement("ID");
            // ID is always written as 0. On reading, its value is skipped.
            writer.WriteValue(0);
            writer.WriteEndElement();

            CyraRel<object> ribbonSerializer = new();
            ribbonSerializer.LoadAssembly(typeof(MPZTaskListRootDM).Assembly);
            ribbonSerializer.WriteObject(writer, this.Ribbon);
            writer.WriteEndElement();
        }

        public void CustomDeserializeFromXml(System.Xml.XmlReader reader)
        {
            // An empty ActionList element keeps every field at its current value. The method
            // returns without moving the reader.
            if (reader.IsEmptyElement && reader.Name.Equals(this.GetType().GetCustomAttribute<GTXmlType>().XmlTypeId))
            {
                return; // Action List with nothing in it.
            }

            // Continue processing if ActionList is NOT empty.
            reader.ReadStartElement(this.GetType().GetCustomAttribute<GTXmlType>().XmlTypeId);

            // Each result is cast to the concrete type its tag names. If a tag yields a different
            // group type, the cast throws.
            GTXmlDeserializer<AbsTaskGroupDM> taskGroupDeserializer = new();
            taskGroupDeserializer.LoadAssembly(typeof(MPZTaskListRootDM).Assembly);

            // Uses the assembly that holds MPZRibbonDM, not necessarily this one.
            GTXmlDeserializer<MPZRibbonDM> ribbonDeserializer = new();
            ribbonDeserializer.LoadAssembly(typeof(MPZRibbonDM).Assembly);


            // Dispatches each child by its tag. A child that is missing keeps its current value,
            // and a tag that repeats overwrites the earlier one, so the last one wins.
            while (reader.MoveToContent() is System.Xml.XmlNodeType.Element)
            {
                if (reader.IsStartElement("Description"))
                {
                    // An empty Description element, or one with no text, leaves the description
                    // unchanged.
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();

                        if (reader.MoveToContent() is System.Xml.XmlNodeType.Text)
                        {
                            this._description = reader.Value;
                            reader.Read();
                        }

                        reader.MoveToContent();
                        reader.ReadEndElement();
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement("ID"))
                {
                    // The ID value is read past and discarded.
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();

                        if (reader.MoveToContent() is System.Xml.XmlNodeType.Text)
                        {
                            reader.Read();
                        }

                        reader.MoveToContent();
                        reader.ReadEndElement();
                    }
                    else
                    {
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement(HeadTag))
                {
                    this._head = (TaskHeadDM)taskGroupDeserializer.ReadObject(reader);
                }
                else if (reader.IsStartElement(BodyTag))
                {
                    this._body = (TaskBodyDM)taskGroupDeserializer.ReadObject(reader);
                }
                else if (reader.IsStartElement(FootTag))
                {
                    this._foot = (TaskFootDM)taskGroupDeserializer.ReadObject(reader);
                }
                else if (reader.IsStartElement(ResourcesTag))
                {
                    this._resources = (TaskResourcesDM)taskGroupDeserializer.ReadObject(reader);
                }
                else if (reader.IsStartElement(RibbonTag))
                {
                    this.Ribbon = ribbonDeserializer.ReadObject(reader);
                }
                else
                {
                    // Any unknown child stops deserialization, and the message carries the tag
                    // name.
                    throw new InvalidXmlFieldIdException("Unsupported Child in Action List: " + reader.Name);
                }
            }

            // After the children, the reader must sit on the ActionList closing tag. That tag is
            // not consumed here.
            reader.MoveToContent();
            if (reader.NodeType is not System.Xml.XmlNodeType.EndElement)
            {
                throw new UnexpectedTokenException(reader.NodeType, "EndElement of ActionList");
            }
        }
    }
}
