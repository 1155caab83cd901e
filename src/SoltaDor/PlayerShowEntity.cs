/*
 * Shows a player model in UI with an optional horse, weapon, cloak and one looping clip. Init
 * starts loading the body. When it arrives, OnLoadedAsset places it on the ground at the reference
 * transform, collects bind points, sets up skins, starts the horse load and plays the show clip.
 * Loading a weapon or horse clears the loaded flag, and Update polls until the body, weapon and
 * horse all report loaded before firing the callback. While riding, the player is parented to the
 * horse seat, and position, rotation, forward and acts go to the horse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniCore;

namespace SoltaDor
{
	/// <summary>
	/// 主要用于在UI上展示模型
	/// </summary>
	public class PlayerShowEntity : BaseEntity
	{
		protected ConfPlayer m_cfgPlayer;

		private int m_horseSn;
		private int m_cloakSn;
		private Transform m_positionInfoTrans;
		private Action<GameObject> m_onAssetLoaded;

		private PlayerWeapon m_weapon;
		private PlayerHorse m_horse;

		protected Transform m_oldParentTrans;
		protected Vector3 m_oldScale;

		protected bool m_isResLoaded;

		protected bool m_isRiding;

		protected PlayerSkinMgr m_skinMgr;

		protected Dictionary<string, Transform> m_bindPoints = new Dictionary<string, Transform>();

		protected string m_showAnimName;


		// 默认待机动画
		private const string DEFAULT_PLAYER_ANIM = "ui_model_stand";
		private const string DEFAULT_PLAYER_MOUNT_ANIM = "onMount_stand";
		private const string DEFAULT_HORSE_ANIM = "horse_stand";
		private const string DEFAULT_DRAGON_ANIM = "stand";

		protected AnimationClip m_animClip;

		public PlayerShowEntity()
			: base()
		{}

		/// <summary>
		/// Calling Init again tears down the previous model, weapon, horse and clip first. modelSn
		/// is read straight from the player config, so playerSn must resolve to one.
		/// </summary>
		public void Init(int playerSn, int horseSn, int cloakSn, Transform positionInfoTrans, Action<GameObject> onAssetLoaded = null)
		{
			if (m_init) {
				DeInit();
			}
			base.Init();

			m_cfgPlayer = ConfPlayer.Get(playerSn);
			m_horseSn = horseSn;
			m_cloakSn = cloakSn;
			m_positionInfoTrans = positionInfoTrans;
			m_onAssetLoaded = onAssetLoaded;

			SetModelSn(m_cfgPlayer.modelSn);
			// Only CheckResLoaded sets this back to true, once every pending part reports loaded.
			m_isResLoaded = false;

			if (m_cfgModel != null) {
				LoadAsset(m_cfgModel.assetName, BundleType.Character, GameObjectLoader.ObjectCategory.Show);
			}
		}

		/// <summary>
		/// Clearing m_isRiding here makes the transform properties stop forwarding to the released
		/// horse.
		/// </summary>
		public override void DeInit()
		{
			if (m_skinMgr != null) {
				m_skinMgr.DeInit();
				m_skinMgr = null;
			}

			if (m_weapon != null) {
				m_weapon.DeInit();
				m_weapon = null;
			}

			if (m_horse != null) {
				m_horse.DeInit();
				m_horse = null;
			}
			m_isRiding = false;

			if (m_animClip != null) {
				AnimationLoader.Destroy(m_animClip);
				m_animClip = null;
			}

			base.DeInit();
		}

		public override void Update(float deltaTime)
		{
			base.Update(deltaTime);

			// Polling is needed because weapon and horse loads finish through their own callbacks,
			// which do not call CheckResLoaded.
			if (!m_isResLoaded) {
				CheckResLoaded();
			}

			UpdateHorse(deltaTime);
		}

		protected void UpdateHorse(float deltaTime)
		{
			if (m_isRiding && m_horse != null) {
				m_horse.Update(deltaTime);
			}
		}

		protected override void OnLoadedAsset()
		{
			base.OnLoadedAsset();

			GameTool.SetLayerInChildrens(m_gameObject, LayerMask.NameToLayer("Player"));

			if (m_positionInfoTrans != null) {
				var pos = m_positionInfoTrans.position;
				// Only x and z come from the reference transform, and y is replaced by the terrain
				// height, so the model stands on the ground.
				pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);

				transform.position = pos;
				transform.rotation = m_positionInfoTrans.rotation;
			}

			// Captured before LoadHorse can mount. Dismount restores this parent and scale, and
			// Mount divides by this scale.
			m_oldParentTrans = transform.parent;
			m_oldScale = transform.localScale;

			InitSkinMgr();
			InitWeaponBindPoints();
			// A horse sn with no config returns without effect, so the player stays unmounted.
			LoadHorse(m_horseSn);

			// m_horse is already set if a horse config was found, so an empty name picks the
			// mounted stand clip even before the horse has loaded.
			LoadAndPlayAnimation(m_showAnimName);

			if (!m_isRiding) {
				SetMainPlayerTransform(transform);
			}

			// Finishes loading right away when no weapon or horse is pending.
			CheckResLoaded();
		}

		protected void SetMainPlayerTransform(Transform t)
		{
		}

		public string GetAnimName(string name)
		{
			// Resolves the name through the current weapon and passes the riding state along, so a
			// weapon must have been loaded.
			return m_weapon.GetAnimName(name, m_isRiding);
		}

		protected void InitWeaponBindPoints()
		{
			m_bindPoints.Clear();
			// Includes inactive transforms. When two transforms share a name, the later one in
			// hierarchy order overwrites the earlier.
			var transforms = gameObject.GetComponentsInChildren<Transform>(true);
			foreach (var t in transforms) {
				m_bindPoints[t.name] = t;
			}
		}

		public void LoadWeapon(int weaponSn)
		{
			if (m_weapon != null) {
				m_weapon.DeInit();
			}

			m_weapon = new PlayerWeapon();
			m_weapon.Init(weaponSn, m_bindPoints, OnWeaponLoaded);

			// The horse reloads its animations for the new weapon sn, and the cleared flag makes
			// Update wait for the new weapon.
			if (m_horse != null) {
				m_horse.LoadAnimation(weaponSn);
			}

			m_isResLoaded = false;
		}

		protected void OnWeaponLoaded(PlayerWeapon weaponInfo)
		{
			weaponInfo.ShowWeapon();
			weaponInfo.IsSelected = true;
		}

		public void LoadHorse(int horseSn)
		{
			ConfHorse horseConfig = ConfHorse.Get(horseSn);
			if (horseConfig == null) {
				return;
			}
			// The player is dismounted before the old horse is released, so it returns to its
			// original parent before the seat goes away.
			if (m_horse != null) {
				if (m_isRiding) {
					Dismount();
				}
				m_horse.DeInit();
			}

			m_horse = new PlayerHorse();
			m_horse.Init(horseConfig, OnHorseLoaded, 0, true, this);

			m_isResLoaded = false;
		}

		protected void OnHorseLoaded(PlayerHorse horse)
		{
			// Horse sn 998 plays horse_stand, and every other sn plays stand.
			horse.LoadAndPlayAnimation(m_horseSn == 998 ? DEFAULT_HORSE_ANIM : DEFAULT_DRAGON_ANIM);
			Mount();
		}

		/// <summary>
		/// Both guards return without changing the riding state. Scale example: an original x scale
		/// of 1 on a seat with a world x scale of 2 gives a local scale of 0.5. Only the x axis is
		/// used, and the result is applied to all three axes.
		/// </summary>
		public void Mount()
		{
			if (m_horse.transform == null) {
				return;
			}
			Transform seat = m_horse.GetSeatTrans();
			if (seat == null) {
				return;
			}

			m_horse.Visible = true;
			// The horse takes the player's spot and facing before the player moves into the seat.
			m_horse.transform.position = transform.position;
			m_horse.transform.forward = transform.forward;

			transform.SetParent(seat, false);
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			float scale = m_oldScale.x / seat.lossyScale.x;
			transform.localScale = new Vector3(scale, scale, scale);

			SetMainPlayerTransform(m_horse.transform);
			m_isRiding = true;
		}

		public void Dismount()
		{
			m_horse.Visible = false;

			// The player is set down at the horse's current position and facing, under its
			// original parent and at its original scale.
			transform.SetParent(m_oldParentTrans, false);
			transform.position = m_horse.transform.position;
			transform.forward = m_horse.transform.forward;
			transform.localScale = m_oldScale;


			SetMainPlayerTransform(m_horse.transform);
			m_isRiding = false;
		}

		/// <summary>
		/// Later weapon or horse loads clear the flag, so the callback can fire again when they
		/// complete.
		/// </summary>
		protected void CheckResLoaded()
		{
			if (m_gameObject == null) {
				return;
			}

			if (m_weapon != null && !m_weapon.IsLoaded) {
				return;
			}

			if (m_horse != null && !m_horse.IsLoaded) {
				return;
			}

			m_isResLoaded = true;
			if (m_onAssetLoaded != null) {
				// While mounted the player is a child of the seat, so the horse's root is handed
				// out as the whole model.
				m_onAssetLoaded(m_horse == null ? gameObject : m_horse.gameObject);
			}
		}

		/// <summary>
		/// Uses the current weapon's sn and clip set for both the horse and the player, so a weapon
		/// must be loaded.
		/// </summary>
		protected void RefreshAnimations()
		{
			if (m_horse != null) {
				m_horse.ChangeAnimations(m_weapon.Cfg.sn);
			}

			m_animation.UpdateCommonClips(m_weapon.GetAnims(true));
			PlayAnimation(GetAnimName(DEFAULT_DRAGON_ANIM), 1f, !EnableUpBodyAnimationSeparation, false);
		}

		/// <summary>
		/// While riding the player is a child of the seat, so Forward, Rotation and Position act on
		/// the horse and move the pair together.
		/// </summary>
		public override Vector3 Forward
		{
			get
			{
				if (m_isRiding && m_horse != null) {
					return m_horse.Forward;
				}

				return base.Forward;
			}
			set
			{
				if (m_isRiding && m_horse != null) {
					m_horse.Forward = value;
				} else {
					base.Forward = value;
				}
			}
		}

		public override Quaternion Rotation
		{
			get
			{
				if (m_isRiding && m_horse != null) {
					return m_horse.Rotation;
				}

				return base.Rotation;
			}
			set
			{
				if (m_isRiding && m_horse != null) {
					m_horse.Rotation = value;
				} else {
					base.Rotation = value;
				}
			}
		}

		public override Vector3 Position
		{
			get
			{
				if (m_isRiding && m_horse != null) {
					return m_horse.Position;
				}

				return base.Position;
			}
			set
			{
				if (m_isRiding && m_horse != null) {
					m_horse.Position = value;
				} else {
					base.Position = value;
				}
			}
		}

		public void PlayActOnHorse(string name, bool isBlendAnim = false, ActMgr.OnGetAct callback = null,
			float simulationSpeed = 1f, HashSet<Type> ignoreFilter = null)
		{
			// Acts also go to the horse while riding.
			BaseEntity be = this;
			if (m_isRiding && m_horse != null) {
				be = m_horse;
			}
			be.PlayAct(name, isBlendAnim, callback, simulationSpeed, ignoreFilter);
		}

		public bool IsResLoaded
		{
			get { return m_isResLoaded; }
		}




		/// <summary>
		/// Without a horse or a reference transform, ResetRotation and ResetPosition change
		/// nothing.
		/// </summary>
		public void ResetRotation()
		{
			if (m_positionInfoTrans != null && m_horse != null) {
				m_horse.transform.rotation = m_positionInfoTrans.rotation;
			}
		}

		public void ResetPosition()
		{
			if (m_positionInfoTrans != null && m_horse != null) {
				var pos = m_positionInfoTrans.position;
				pos.y = SceneModule.Instance.GetGroundHeight(pos.x, pos.z);
				m_horse.transform.position = pos;
			}
		}

		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// The horse is kept in step so a hidden player does not leave the horse visible.
				base.Visible = value;
				if (m_horse != null) {
					m_horse.Visible = value;
				}
			}
		}

		protected void InitSkinMgr()
		{
			// The manager is reused across loads and reinitialised with the new transform and
			// material before the cloak is applied.
			if (m_skinMgr == null) {
				m_skinMgr = new PlayerSkinMgr();
			}
			m_skinMgr.Init(transform, m_entityMaterial);
			m_skinMgr.ChangeCloak(m_cloakSn);
		}

		public void ShowSkin(PlayerSkinType t, bool visible)
		{
			if (m_skinMgr != null) {
				m_skinMgr.ShowSkin(t, visible);
			}
		}

		public void HideSkinPart(PlayerSkinType t, string partName)
		{
			if (m_skinMgr != null) {
				m_skinMgr.HideSkinPart(t, partName);
			}
		}

		public void AddAdorning(int modelSn, string bindPoint)
		{
			if (m_skinMgr != null) {
				m_skinMgr.AddAdorning(modelSn, bindPoint);
			}
		}

		public void ClearAdorning()
		{
			if (m_skinMgr != null) {
				m_skinMgr.ClearAdorning();
			}
		}

		/// <summary>
		/// It is only read in OnLoadedAsset, so it must be set before the model finishes loading to
		/// take effect.
		/// </summary>
		public string ShowAnimName
		{
			set
			{
				m_showAnimName = value;
			}
		}

		public void LoadAndPlayAnimation(string animName)
		{
			// The previous clip is destroyed and the playable is cleared before the next clip is
			// loaded.
			if (m_animClip != null) {
				AnimationLoader.Destroy(m_animClip);
				m_animation.Clear();
			}

			if (string.IsNullOrEmpty(animName)) {
				// An empty name falls back to the mounted stand clip when a horse exists,
				// otherwise to the UI stand clip.
				animName = m_horse == null ? DEFAULT_PLAYER_ANIM : DEFAULT_PLAYER_MOUNT_ANIM;
			}

			var bundleName = AssetLoaderEx.GetBundleName("playeranimation", BundleType.PlayerAnimation);
			var clip = AnimationLoader.LoadAnimation(bundleName, animName);
			if (clip != null) {
				m_animClip = clip;
				m_animation.UpdateCommonClips(new AnimationClip[] { clip });
				m_animation.PlayAnimation(clip, 1f, true, true, 0.1f);
			}
		}
	}
}
