/*
 * Declares the ProtoBuf enums used by the msg types. Each member is sent as its numeric value.
 * Renumbering a member therefore breaks existing peers, while renaming only the C# identifier
 * leaves the wire format unchanged.
 */
namespace msg {
    [global::ProtoBuf.ProtoContract(Name = @"EChannel")]
    public enum EChannel {
        [global::ProtoBuf.ProtoEnum(Name = @"ChannelWorld")]
        ChannelWorld = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ChannelTeam")]
        ChannelTeam = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ChannelRecruit")]
        ChannelRecruit = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ChannelSystem")]
        ChannelSystem = 4
    }

    [global::ProtoBuf.ProtoContract(Name = @"EContainer")]
    public enum EContainer {
        [global::ProtoBuf.ProtoEnum(Name = @"Bag")]
        Bag = 1
    }

    [global::ProtoBuf.ProtoContract(Name = @"EDrawCrit")]
    public enum EDrawCrit {
        [global::ProtoBuf.ProtoEnum(Name = @"CritNone")]
        CritNone = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"CritBig")]
        CritBig = 1
    }

    [global::ProtoBuf.ProtoContract(Name = @"EDrawSection")]
    public enum EDrawSection {
        [global::ProtoBuf.ProtoEnum(Name = @"SectionOne")]
        SectionOne = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"SectionTwo")]
        SectionTwo = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"SectionThree")]
        SectionThree = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"SectionFour")]
        SectionFour = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"SectionFive")]
        SectionFive = 4
    }

    [global::ProtoBuf.ProtoContract(Name = @"EErrorCode")]
    public enum EErrorCode {
        [global::ProtoBuf.ProtoEnum(Name = @"EC_OK")]
        EC_OK = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"EC_CREATE_ROLE_FULL")]
        EC_CREATE_ROLE_FULL = 5201,
        [global::ProtoBuf.ProtoEnum(Name = @"EC_HTTP_ROLE_EXIST")]
        EC_HTTP_ROLE_EXIST = 5202,
        [global::ProtoBuf.ProtoEnum(Name = @"EC_NAME_CENSORED")]
        EC_NAME_CENSORED = 5203,
        [global::ProtoBuf.ProtoEnum(Name = @"EC_HTTP_DUPLATE_CREATE_ROLE")]
        EC_HTTP_DUPLATE_CREATE_ROLE = 5204,
        [global::ProtoBuf.ProtoEnum(Name = @"EC_SERVER_NO_VALID")]
        EC_SERVER_NO_VALID = 5205
    }

    [global::ProtoBuf.ProtoContract(Name = @"EFight")]
    public enum EFight {
        [global::ProtoBuf.ProtoEnum(Name = @"FightNone")]
        FightNone = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"FightMainInst")]
        FightMainInst = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"FightExtInst")]
        FightExtInst = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"FightRandomRep")]
        FightRandomRep = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"FightChallengeRep")]
        FightChallengeRep = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"FightBattlefield")]
        FightBattlefield = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"FightSingleBattlefield")]
        FightSingleBattlefield = 6
    }

    [global::ProtoBuf.ProtoContract(Name = @"EFightType")]
    public enum EFightType {
        [global::ProtoBuf.ProtoEnum(Name = @"PVE")]
        PVE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"PVP")]
        PVP = 2
    }

    [global::ProtoBuf.ProtoContract(Name = @"EFunction")]
    public enum EFunction {
        [global::ProtoBuf.ProtoEnum(Name = @"RandomRep")]
        RandomRep = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ChallengeRep")]
        ChallengeRep = 15
    }

    [global::ProtoBuf.ProtoContract(Name = @"EHorseEquipPart")]
    public enum EHorseEquipPart {
    }

    [global::ProtoBuf.ProtoContract(Name = @"ELanguage")]
    public enum ELanguage {
        [global::ProtoBuf.ProtoEnum(Name = @"zhCN")]
        zhCN = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"zhTW")]
        zhTW = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"enUS")]
        enUS = 3
    }

    [global::ProtoBuf.ProtoContract(Name = @"ELogout")]
    public enum ELogout {
        [global::ProtoBuf.ProtoEnum(Name = @"LogoutActive")]
        LogoutActive = 1
    }
}
