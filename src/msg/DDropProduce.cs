/*
 * Collects drop results as a protobuf message in three groups, each with an optional single
 * DProduce for money and a list of DProduce entries, plus an optional totalExp entry. A single
 * entry stays null when it is absent from the input, and a list stays empty, so readers must
 * handle both cases. Tags alternate between the single member and the list member of each group,
 * running from 1 to 7.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DDropProduce")]
    public class DDropProduce : Utils.msg_base {
        public DDropProduce() {
        }

        /// <summary>
        /// Nested message written length-prefixed: key byte (1 &lt;&lt; 3) | 2 = 10, then the byte
        /// length, then the DProduce fields.
        /// </summary>
        private DProduce _bossMoney;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"bossMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProduce bossMoney {
            get { return _bossMoney; }
            set { _bossMoney = value; }
        }

        /// <summary>
        /// The lists here are read-only and created with the object, so they are never null;
        /// deserialization appends each tag-2 entry in the order it arrives.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DProduce> _bossProduces = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(2, Name = @"bossProduces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> bossProduces {
            get { return _bossProduces; }
        }

        private DProduce _eliteMoney;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"eliteMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProduce eliteMoney {
            get { return _eliteMoney; }
            set { _eliteMoney = value; }
        }

        private readonly global::System.Collections.Generic.List<DProduce> _eliteProduces = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(4, Name = @"eliteProduces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> eliteProduces {
            get { return _eliteProduces; }
        }

        private DProduce _monsterMoney;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"monsterMoney", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProduce monsterMoney {
            get { return _monsterMoney; }
            set { _monsterMoney = value; }
        }

        private readonly global::System.Collections.Generic.List<DProduce> _monsterProduces = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(6, Name = @"monsterProduces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> monsterProduces {
            get { return _monsterProduces; }
        }

        /// <summary>
        /// Typed as DProduce like the money entries; null means the input carried no tag 7.
        /// </summary>
        private DProduce _totalExp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"totalExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DProduce totalExp {
            get { return _totalExp; }
            set { _totalExp = value; }
        }
    }
}
