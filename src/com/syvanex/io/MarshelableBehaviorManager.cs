/*
 * Builds two lookup tables for marshaling. Init deserializes the MSerial resource into byte arrays
 * keyed by id, using a binder that limits which types the formatter may create. It then maps each
 * type in the assembly that has a MarshalId field to that id. GetTypeById and GetSerialStream
 * answer lookups from these tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace com.syvanex.io {
    /// <summary>
    /// Both methods return the stream unchanged, for all three interfaces.
    /// </summary>
    public class DefaultMarshalable : IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126 {
        public OctetsStream marshal(OctetsStream os) {
            return os;
        }

        public OctetsStream unmarshal(OctetsStream os) {
            return os;
        }
    }

    public static class MarshelableBehaviorManager {
        private static readonly Dictionary<int, Type> types = new Dictionary<int, Type>();
        private static Dictionary<int, byte[]> configs;

        public static void Init(AssetLoader loader) {
            // Runs once; GetSerialStream needs Init first because configs is null before it.
            if (configs != null) {
                return;
            }
            loader.CreateFromFile("MSerial", true);
            TextAsset ta = AssetLoader.getResource<TextAsset>("MSerial");
            using (MemoryStream ms = new MemoryStream(ta.bytes)) {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ConfigBinder();
                configs = (Dictionary<int, byte[]>) formatter.Deserialize(ms);
            }
            foreach (Type t in typeof(MarshelableBehaviorManager).Assembly.GetTypes()) {
                FieldInfo id = t.GetField("MarshalId");
                // GetValue(null) reads a static field; two types with the same id make
                // Dictionary.Add throw.
                if (id != null) types.Add((int) id.GetValue(null), t);
            }
        }

        public static Type GetTypeById(int id) {
            Type t;
            return !types.TryGetValue(id, out t) ? null : t;
        }

        public static OctetsStream GetSerialStream(int id) {
            byte[] buffer;
            return !configs.TryGetValue(id, out buffer) ? null : new OctetsStream(buffer, true);
        }

        sealed class ConfigBinder : SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                // Returning null lets the formatter resolve the type itself; any other type
                // throws. Example: Dictionary`2[[System.Int32, mscorlib…],[System.Byte[],
                // mscorlib…]] splits into the name plus two permitted arguments.
                if (assemblyName != null && typeName != null && assemblyName.StartsWith("mscorlib")) {
                    if (typeName == "System.Int32" || typeName == "System.Byte" || typeName == "System.Byte[]") {
                        return null;
                    }
                    if (typeName.StartsWith("System.Collections.Generic.")) {
                        string[] parts = typeName.Split(new string[] { "[[", "],[" }, StringSplitOptions.None);
                        bool allowed = true;
                        for (int k = 1; k < parts.Length; k++) {
                            if (!parts[k].StartsWith("System.Int32, mscorlib") && !parts[k].StartsWith("System.Byte[], mscorlib")) {
                                allowed = false;
                                break;
                            }
                        }
                        if (allowed) {
                            return null;
                        }
                    }
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }

    /// <summary>
    /// TryProcess catches this to stop and wait for more bytes.
    /// </summary>
    class MarshalException : Exception {
    }
}
