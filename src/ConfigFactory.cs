/*
 * Fills the configuration tables with one call, either through each table's direct loader or
 * through its asynchronous loader. Load runs each table's LoadAsset in turn, and LoadAsync runs
 * each table's LoadAssetAsync; the two lists name the same tables in the same order. ConfItem,
 * ConfIcon and the horse tables each rebuild only their own static collections from their own
 * asset, so their relative order in these lists does not affect what they load. The class holds no
 * state; the loaded data lives in the static fields of each table class.
 */
using UnityEngine;

/// <summary>
/// Has only static methods and serves as the single entry point for loading configuration.
/// </summary>
public class ConfigFactory
{
    /// <summary>
    /// Each LoadAsset has run by the time this returns. An exception from one table, such as a
    /// repeated key, stops the method, so the tables listed after it keep their previous contents.
    /// </summary>
    public static void Load()
    {
        // Calls run top to bottom. A new table must be added both here and in LoadAsync to be
        // filled on either path.
        ConfActivityConfig.LoadAsset();
        ConfAI.LoadAsset();
        ConfAIMove.LoadAsset();
        ConfBattlefield.LoadAsset();
        ConfBattleFlyText.LoadAsset();
        ConfChallengeRep.LoadAsset();
        ConfChallengeRepBox.LoadAsset();
        ConfChatEmoji.LoadAsset();
        ConfChatShortcut.LoadAsset();
        ConfCloakSection.LoadAsset();
        ConfCloakTransform.LoadAsset();
        ConfDailymatter.LoadAsset();
        ConfEquipDecompose.LoadAsset();
        ConfEquipIntensify.LoadAsset();
        ConfEquipRandProp.LoadAsset();
        ConfEquipRefine.LoadAsset();
        ConfFunction.LoadAsset();
        ConfGodhood.LoadAsset();
        ConfGuide.LoadAsset();
        ConfHenchman.LoadAsset();
        ConfHorse.LoadAsset();
        ConfHorseAnimation.LoadAsset();
        ConfHorseBoxCritRank.LoadAsset();
        ConfHorseDailyLottery.LoadAsset();
        ConfHorseEquip.LoadAsset();
        ConfHorseEquipLevelUp.LoadAsset();
        // Each of these tables reads one asset from config.bundle named without the Conf prefix,
        // such as HorseGradeLevel or Item.
        ConfHorseGradeLevel.LoadAsset();
        ConfHorseSkill.LoadAsset();
        ConfHorseSkillAct.LoadAsset();
        ConfHorseWeekendLottery.LoadAsset();
        ConfIcon.LoadAsset();
        ConfItem.LoadAsset();
        ConfLevelUp.LoadAsset();
        ConfMail.LoadAsset();
        ConfMap.LoadAsset();
        ConfMapPosition.LoadAsset();
        ConfModel.LoadAsset();
        ConfMonster.LoadAsset();
        ConfMonsterProp.LoadAsset();
        ConfNpc.LoadAsset();
        ConfParam.LoadAsset();
        ConfPlayer.LoadAsset();
        ConfPlayerAnimation.LoadAsset();
        ConfProp.LoadAsset();
        ConfPublicScene.LoadAsset();
        ConfQuest.LoadAsset();
        ConfQuestChapter.LoadAsset();
        ConfQuestPoint.LoadAsset();
        ConfRandomRep.LoadAsset();
        ConfRandomRepDrop.LoadAsset();
        ConfRandomRepModeExact.LoadAsset();
        ConfRep.LoadAsset();
        ConfRepAct.LoadAsset();
        ConfRepZone.LoadAsset();
        ConfRepZoneGroup.LoadAsset();
        ConfResourceGet.LoadAsset();
        ConfRoleName.LoadAsset();
        ConfSensitiveWord.LoadAsset();
        ConfShop.LoadAsset();
        ConfSkill.LoadAsset();
        ConfSkillBloodBall.LoadAsset();
        ConfSkillBuff.LoadAsset();
        ConfSkillBullet.LoadAsset();
        ConfSkillDot.LoadAsset();
        ConfSkillEffect.LoadAsset();
        ConfSkillHit.LoadAsset();
        ConfSkillTalent.LoadAsset();
        ConfStory.LoadAsset();
        ConfSuitLevel.LoadAsset();
        ConfSysMsg.LoadAsset();
        ConfTierConfig.LoadAsset();
        ConfWeaponAdvance.LoadAsset();
        ConfWeaponBasic.LoadAsset();
        ConfWeaponHole.LoadAsset();
        ConfWeaponLevelUp.LoadAsset();
        ConfWeaponProp.LoadAsset();
        ConfWeaponSagecraft.LoadAsset();
        ConfWeaponStar.LoadAsset();
        ConfWeaponTalent.LoadAsset();
    }

    /// <summary>
    /// This only issues the requests. Tables fill as their callbacks run, so code that reads array
    /// or calls Get right after this may still see empty or old data, and nothing here signals when
    /// all loads are done.
    /// </summary>
    public static void LoadAsync()
    {
        ConfActivityConfig.LoadAssetAsync();
        ConfAI.LoadAssetAsync();
        ConfAIMove.LoadAssetAsync();
        ConfBattlefield.LoadAssetAsync();
        ConfBattleFlyText.LoadAssetAsync();
        ConfChallengeRep.LoadAssetAsync();
        ConfChallengeRepBox.LoadAssetAsync();
        ConfChatEmoji.LoadAssetAsync();
        ConfChatShortcut.LoadAssetAsync();
        ConfCloakSection.LoadAssetAsync();
        ConfCloakTransform.LoadAssetAsync();
        ConfDailymatter.LoadAssetAsync();
        ConfEquipDecompose.LoadAssetAsync();
        ConfEquipIntensify.LoadAssetAsync();
        ConfEquipRandProp.LoadAssetAsync();
        ConfEquipRefine.LoadAssetAsync();
        ConfFunction.LoadAssetAsync();
        ConfGodhood.LoadAssetAsync();
        ConfGuide.LoadAssetAsync();
        ConfHenchman.LoadAssetAsync();
        ConfHorse.LoadAssetAsync();
        ConfHorseAnimation.LoadAssetAsync();
        ConfHorseBoxCritRank.LoadAssetAsync();
        ConfHorseDailyLottery.LoadAssetAsync();
        ConfHorseEquip.LoadAssetAsync();
        ConfHorseEquipLevelUp.LoadAssetAsync();
        // For these tables, calling again before earlier loads finish reuses the cached callback
        // delegate. Each callback clears and refills its table, so whichever runs last decides the
        // final contents.
        ConfHorseGradeLevel.LoadAssetAsync();
        ConfHorseSkill.LoadAssetAsync();
        ConfHorseSkillAct.LoadAssetAsync();
        ConfHorseWeekendLottery.LoadAssetAsync();
        ConfIcon.LoadAssetAsync();
        ConfItem.LoadAssetAsync();
        ConfLevelUp.LoadAssetAsync();
        ConfMail.LoadAssetAsync();
        ConfMap.LoadAssetAsync();
        ConfMapPosition.LoadAssetAsync();
        ConfModel.LoadAssetAsync();
        ConfMonster.LoadAssetAsync();
        ConfMonsterProp.LoadAssetAsync();
        ConfNpc.LoadAssetAsync();
        ConfParam.LoadAssetAsync();
        ConfPlayer.LoadAssetAsync();
        ConfPlayerAnimation.LoadAssetAsync();
        ConfProp.LoadAssetAsync();
        ConfPublicScene.LoadAssetAsync();
        ConfQuest.LoadAssetAsync();
        ConfQuestChapter.LoadAssetAsync();
        ConfQuestPoint.LoadAssetAsync();
        ConfRandomRep.LoadAssetAsync();
        ConfRandomRepDrop.LoadAssetAsync();
        ConfRandomRepModeExact.LoadAssetAsync();
        ConfRep.LoadAssetAsync();
        ConfRepAct.LoadAssetAsync();
        ConfRepZone.LoadAssetAsync();
        ConfRepZoneGroup.LoadAssetAsync();
        ConfResourceGet.LoadAssetAsync();
        ConfRoleName.LoadAssetAsync();
        ConfSensitiveWord.LoadAssetAsync();
        ConfShop.LoadAssetAsync();
        ConfSkill.LoadAssetAsync();
        ConfSkillBloodBall.LoadAssetAsync();
        ConfSkillBuff.LoadAssetAsync();
        ConfSkillBullet.LoadAssetAsync();
        ConfSkillDot.LoadAssetAsync();
        ConfSkillEffect.LoadAssetAsync();
        ConfSkillHit.LoadAssetAsync();
        ConfSkillTalent.LoadAssetAsync();
        ConfStory.LoadAssetAsync();
        ConfSuitLevel.LoadAssetAsync();
        ConfSysMsg.LoadAssetAsync();
        ConfTierConfig.LoadAssetAsync();
        ConfWeaponAdvance.LoadAssetAsync();
        ConfWeaponBasic.LoadAssetAsync();
        ConfWeaponHole.LoadAssetAsync();
        ConfWeaponLevelUp.LoadAssetAsync();
        ConfWeaponProp.LoadAssetAsync();
        ConfWeaponSagecraft.LoadAssetAsync();
        ConfWeaponStar.LoadAssetAsync();
        ConfWeaponTalent.LoadAssetAsync();
    }
}
