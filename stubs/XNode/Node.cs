// Stand-in for xNode (XNode): a node asset with static ports from its [Input]/[Output] fields and
// dynamic ports added by name; no graph editor here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace XNode
{
    [AttributeUsage(AttributeTargets.Field)]
    public class NodeEnumAttribute : PropertyAttribute
    {
    }

    public enum IO
    {
        Input,
        Output
    }

    public class NodePort
    {
        public NodePort(string fieldName, Type valueType, IO direction, bool isDynamic, Node node)
        {
            this.fieldName = fieldName;
            ValueType = valueType;
            this.direction = direction;
            IsDynamic = isDynamic;
            this.node = node;
        }

        public string fieldName { get; }
        public Type ValueType { get; }
        public IO direction { get; }
        public bool IsDynamic { get; }
        public Node node { get; }
        public bool IsOutput => direction == IO.Output;
    }

    public abstract class Node : ScriptableObject
    {
        public enum ShowBackingValue
        {
            Never,
            Unconnected,
            Always
        }

        public enum ConnectionType
        {
            Multiple,
            Override
        }

        public enum TypeConstraint
        {
            None,
            Inherited,
            Strict,
            InheritedInverse,
            InheritedAny
        }

        [AttributeUsage(AttributeTargets.Field)]
        public class InputAttribute : Attribute
        {
            public ShowBackingValue backingValue;
            public ConnectionType connectionType;
            public TypeConstraint typeConstraint;
            public bool dynamicPortList;

            public InputAttribute(ShowBackingValue backingValue = ShowBackingValue.Unconnected, ConnectionType connectionType = ConnectionType.Multiple,
                TypeConstraint typeConstraint = TypeConstraint.None, bool dynamicPortList = false)
            {
                this.backingValue = backingValue;
                this.connectionType = connectionType;
                this.typeConstraint = typeConstraint;
                this.dynamicPortList = dynamicPortList;
            }
        }

        [AttributeUsage(AttributeTargets.Field)]
        public class OutputAttribute : Attribute
        {
            public ShowBackingValue backingValue;
            public ConnectionType connectionType;
            public TypeConstraint typeConstraint;
            public bool dynamicPortList;

            public OutputAttribute(ShowBackingValue backingValue = ShowBackingValue.Never, ConnectionType connectionType = ConnectionType.Multiple,
                TypeConstraint typeConstraint = TypeConstraint.None, bool dynamicPortList = false)
            {
                this.backingValue = backingValue;
                this.connectionType = connectionType;
                this.typeConstraint = typeConstraint;
                this.dynamicPortList = dynamicPortList;
            }
        }

        [AttributeUsage(AttributeTargets.Class)]
        public class NodeWidthAttribute : Attribute
        {
            public int width;

            public NodeWidthAttribute(int width)
            {
                this.width = width;
            }
        }

        private readonly Dictionary<string, NodePort> ports = new Dictionary<string, NodePort>();

        protected void OnEnable()
        {
            UpdatePorts();
            Init();
        }

        protected virtual void Init()
        {
        }

        public virtual object GetValue(NodePort port)
        {
            Debug.LogWarning(GetType() + " gives no value for its ports");
            return null;
        }

        /// <summary>
        /// Makes a static port for each [Input]/[Output] field and, for a dynamic port list, one
        /// port per element named "field index".
        /// </summary>
        public void UpdatePorts()
        {
            foreach (var field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var input = field.GetCustomAttribute<InputAttribute>(true);
                var output = field.GetCustomAttribute<OutputAttribute>(true);
                if (input == null && output == null)
                {
                    continue;
                }
                var direction = input != null ? IO.Input : IO.Output;
                bool dynamicList = input?.dynamicPortList ?? output.dynamicPortList;
                if (!dynamicList)
                {
                    if (!ports.ContainsKey(field.Name))
                    {
                        ports[field.Name] = new NodePort(field.Name, field.FieldType, direction, false, this);
                    }
                    continue;
                }
                int count = (field.GetValue(this) as ICollection)?.Count ?? 0;
                foreach (var stale in ports.Keys.Where(k => k.StartsWith(field.Name + " ")).ToList())
                {
                    if (!int.TryParse(stale.Substring(field.Name.Length + 1), out int index) || index >= count)
                    {
                        ports.Remove(stale);
                    }
                }
                for (int i = 0; i < count; i++)
                {
                    string portName = field.Name + " " + i;
                    if (!ports.ContainsKey(portName))
                    {
                        ports[portName] = new NodePort(portName, field.FieldType.IsArray ? field.FieldType.GetElementType() : typeof(object), direction, true, this);
                    }
                }
            }
        }

        /// <summary>
        /// HasPort and GetPort both rebuild the port table from the fields first, while xNode only
        /// looks up its table; so a list field that has shrunk loses its extra ports here at once.
        /// </summary>
        public bool HasPort(string fieldName)
        {
            UpdatePorts();
            return ports.ContainsKey(fieldName);
        }

        public NodePort GetPort(string fieldName)
        {
            UpdatePorts();
            return ports.TryGetValue(fieldName, out var port) ? port : null;
        }

        public NodePort AddDynamicInput(Type type, ConnectionType connectionType = ConnectionType.Multiple, TypeConstraint typeConstraint = TypeConstraint.None, string fieldName = null)
        {
            // Drops connectionType and typeConstraint, which xNode keeps on the new port, and a
            // null fieldName reaches the dictionary lookup and throws, where xNode picks a free
            // name such as dynamicInput_0.
            return AddDynamicPort(type, IO.Input, fieldName);
        }

        public NodePort AddDynamicOutput(Type type, ConnectionType connectionType = ConnectionType.Multiple, TypeConstraint typeConstraint = TypeConstraint.None, string fieldName = null)
        {
            return AddDynamicPort(type, IO.Output, fieldName);
        }

        private NodePort AddDynamicPort(Type type, IO direction, string fieldName)
        {
            if (ports.ContainsKey(fieldName))
            {
                Debug.LogWarning("Port '" + fieldName + "' already exists in " + name);
                return ports[fieldName];
            }
            var port = new NodePort(fieldName, type, direction, true, this);
            ports[fieldName] = port;
            return port;
        }

        public void RemoveDynamicPort(string fieldName)
        {
            // A missing or static port is skipped without error; xNode throws an ArgumentException
            // for either and also clears the removed port's connections.
            if (ports.TryGetValue(fieldName, out var port) && port.IsDynamic)
            {
                ports.Remove(fieldName);
            }
        }
    }
}
