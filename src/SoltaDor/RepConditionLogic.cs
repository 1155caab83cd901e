/*
 * Moves a stage through its zone groups one at a time and decides whether the stage is won or
 * lost. Init loads the win and fail conditions of group 0. Each Update, while the stage is
 * Running, tests every win condition. When all of them pass, it either loads the next group or
 * sets Victory after the last group, and then clears all monsters. Otherwise, if any fail
 * condition passes, it sets Defeat.
 */
using System.Collections.Generic;

namespace SoltaDor
{
    public class RepConditionLogic
    {
        private ConfRep m_cfgRep; // Rep配置
        /// <summary>
        /// Zero-based here, but ConfRepZoneGroup numbers groups from 1, so group index 0 loads
        /// config group 1.
        /// </summary>
        private int m_groupIdx; // 当前组索引（计数从0开始）
        private readonly List<BaseRepCondition> m_winConditions = new List<BaseRepCondition>();
        private readonly List<BaseRepCondition> m_failConditions = new List<BaseRepCondition>();

        public void Init( ConfRep cfgRep )
        {
            m_cfgRep = cfgRep;

            m_groupIdx = 0;
            InitConditions( m_groupIdx );
        }

        public void DeInit()
        {
            m_winConditions.Clear();
            m_failConditions.Clear();
        }

        /// <summary>
        /// deltaTime is not used; each call runs one full check.
        /// </summary>
        public void Update( int deltaTime )
        {
            CheckConditions();
        }

        // 初始化通关条件和失败条件
        private void InitConditions( int groupIdx )
        {
            // The lists are cleared first, so a missing config, an index past zoneGroupLimit or a
            // missing group config all leave both lists empty.
            m_winConditions.Clear();
            m_failConditions.Clear();

            if( m_cfgRep == null )
            {
                return;
            }

            // 索引判断
            if( groupIdx >= m_cfgRep.zoneGroupLimit )
            {
                return;
            }

            // 记载区域组配置
            var cfgZoneGroup = ConfRepZoneGroup.Get( m_cfgRep.sn, groupIdx + 1 );
            if( cfgZoneGroup == null )
            {
                return;
            }

            // 生成战斗条件实例
            for( var i = 0; i < cfgZoneGroup.winConditions.Length; i++ )
            {
                // A condition with no matching params entry gets null params. Otherwise its entry
                // is split on ';', so "3;5" gives ["3", "5"].
                var param = i >= cfgZoneGroup.winParams.Length
                    ? null
                    : cfgZoneGroup.winParams[i].Split( ';' );
                m_winConditions.Add( BaseRepCondition.Create(
                    cfgZoneGroup.winConditions[i], param ) );
            }

            for( var i = 0; i < cfgZoneGroup.failConditions.Length; i++ )
            {
                var param = i >= cfgZoneGroup.failParams.Length
                    ? null
                    : cfgZoneGroup.failParams[i].Split( ';' );
                m_failConditions.Add( BaseRepCondition.Create(
                    cfgZoneGroup.failConditions[i], param ) );
            }
        }

        // 检测战斗条件
        private void CheckConditions()
        {
            if( m_cfgRep == null )
            {
                return;
            }

            // 战斗已结束无需判断
            if( StageObject.Instance.Status != StageStatus.Running )
            {
                return;
            }

            // 先判断通关条件
            var isWin = true;
            foreach( var condition in m_winConditions )
            {
                if( condition.CheckCondition() )
                {
                    continue;
                }

                isWin = false;
                break;
            }

            // 通过判断
            if( isWin )
            {
                // 进入下一组
                m_groupIdx++;
                // With zoneGroupLimit 2: passing group 0 makes the index 1 and loads config group
                // 2; passing that makes the index 2 and sets Victory.
                if( m_groupIdx >= m_cfgRep.zoneGroupLimit )
                {
                    StageObject.Instance.Status = StageStatus.Victory;
                }
                else
                {
                    InitConditions( m_groupIdx );
                }

                // 叠加组数后再清空所有怪物，避免产生退出事件
                StageObject.Instance.ClearAllMonster();

                return;
            }

            // 再判断失败条件
            var isFail = false;
            foreach( var condition in m_failConditions )
            {
                if( !condition.CheckCondition() )
                {
                    continue;
                }

                isFail = true;
                break;
            }

            // 失败判断
            if( isFail )
            {
                StageObject.Instance.Status = StageStatus.Defeat;
            }
        }
    }
}
