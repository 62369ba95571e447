-- landemex.db source: the static tables of the Cafe.DB row classes (001_NetPackage/src: Asset/FatDB.cs,
-- out/DB/WedgeBasic.cs, Client/VersionControl/DB). Column names are the row class property names.
-- Rebuild: see README ("landemex.db"). Every column has a default, so a row names only what it sets.
PRAGMA page_size = 1024; -- small tables: keeps the .db small

-- Attributes: every Cafe.Model.AttrID; "name" is the property key of attribute sets (Attr.GetName); name and state differ from the Name and State properties every Core.Object has.
CREATE TABLE "w_attr" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "keyname" TEXT DEFAULT '', "name" TEXT DEFAULT '',
  "dispname" TEXT DEFAULT '', "type" TEXT DEFAULT '', "sync" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_attr" ("id","keyname","name","dispname","type") VALUES
(1,'age','Age','年龄','int'), (2,'name','name','名字','string'), (3,'level','Level','等级','int'),
(4,'revive','Revive','复活次数','int'), (5,'energy','Energy','体力','int'),
(6,'virtue','Virtue','修为','int'), (7,'mp','Mp','内力上限','int'), (8,'hp_max','HpMax','生命上限','int'),
(9,'head_hp','HeadHp','头部生命','int'), (10,'arm_hp','ArmHp','手臂生命','int'),
(11,'leg_hp','LegHp','腿部生命','int'), (12,'atk','Atk','攻击','int'),
(13,'head_atk','HeadAtk','头部攻击','int'), (14,'arm_atk','ArmAtk','手臂攻击','int'),
(15,'leg_atk','LegAtk','腿部攻击','int'), (16,'def','Def','防御','int'),
(17,'head_def','HeadDef','头部防御','int'), (18,'arm_def','ArmDef','手臂防御','int'),
(19,'leg_def','LegDef','腿部防御','int'), (20,'attack_delta','AttackDelta','攻击间隔','int'),
(21,'hit_recovery_delta','HitRecoveryDelta','受击恢复','int'), (22,'dodge','Dodge','闪避','int'),
(23,'hit','Hit','命中','int'), (24,'parry','Parry','招架','int'), (25,'critical','Critical','暴击','int'),
(26,'fortitude','Fortitude','韧性','int'), (27,'energy_level','EnergyLevel','境界','int'),
(28,'sex','Sex','性别','int'), (29,'hp_regenerate','HpRegenerate','生命回复','int'),
(30,'mp_regenerate','MpRegenerate','内力回复','int'), (31,'exp','Exp','经验','int'),
(32,'skill_id','SkillId','当前技能','int'), (33,'hero','Hero','英雄','int'), (34,'skin','Skin','皮肤','int'),
(35,'energy_status','EnergyStatus','体力状态','int'), (36,'badge','Badge','徽章','int'),
(37,'force','Force','阵营','int'), (38,'bag_level','BagLevel','背包等级','int'),
(40,'honor','Honor','荣誉','int'), (51,'gold','Gold','金币','int'), (52,'silver','Silver','银币','int'),
(53,'copper','Copper','铜币','int'), (54,'medal','Medal','勋章','int'),
(55,'qi_max','QiMax','真气上限','int'), (56,'qi_atk','QiAtk','真气攻击','int'),
(57,'qi_def','QiDef','真气防御','int'), (58,'crit_dmg','CritDmg','暴击伤害','int'),
(59,'contribution','Contribution','贡献','int'),
(60,'fight_power_coeff','FightPowerCoeff','战力系数','int'), (101,'show_flag','ShowFlag','显示标志','int'),
(102,'camp','Camp','阵营值','int'), (103,'camp_type','CampType','阵营类型','int'),
(301,'cur_mp','CurMp','内力','int'), (302,'hp','Hp','生命','int'),
(303,'cur_head_hp','CurHeadHp','头部当前生命','int'), (304,'cur_arm_hp','CurArmHp','手臂当前生命','int'),
(305,'cur_leg_hp','CurLegHp','腿部当前生命','int'), (306,'qi','Qi','真气','int'),
(310,'state','state','状态','int'), (312,'buff','Buff','增益','int'), (313,'buff1','Buff1','增益1','int'),
(314,'buff2','Buff2','增益2','int'), (315,'buff3','Buff3','增益3','int'), (320,'cd1','Cd1','冷却1','int'),
(321,'cd2','Cd2','冷却2','int'), (322,'cd3','Cd3','冷却3','int'), (323,'cd4','Cd4','冷却4','int'),
(401,'guild_id','GuildId','帮派','int'), (402,'guild_name','GuildName','帮派名','string'),
(403,'inner_buff','InnerBuff','内功增益','int'), (404,'guild_buff','GuildBuff','帮派增益','int'),
(405,'team_id','TeamId','队伍','int'), (406,'guild_honer','GuildHoner','帮派威望','int'),
(407,'guild_money','GuildMoney','帮派资金','int'), (408,'guild_hp','GuildHp','帮派生命','int'),
(601,'head_slot','HeadSlot','头部','int'), (602,'body_slot','BodySlot','身体','int'),
(603,'arm_slot','ArmSlot','手部','int'), (604,'leg_slot','LegSlot','脚部','int'),
(605,'accessory_slot','AccessorySlot','饰品','int'), (606,'weapon_slot','WeaponSlot','武器','int'),
(607,'fist_slot','FistSlot','拳套','int'), (608,'sword_slot','SwordSlot','剑','int'),
(609,'blade_slot','BladeSlot','刀','int'), (610,'spear_slot','SpearSlot','枪','int'),
(611,'axe_slot','AxeSlot','斧','int'), (612,'bow_slot','BowSlot','弓','int'),
(613,'sling_slot','SlingSlot','布条','int'), (614,'fashion_slot1','FashionSlot1','头饰','int'),
(615,'fashion_slot2','FashionSlot2','衣服','int'), (616,'equip_slot','EquipSlot','装备部位','int'),
(650,'stone1','Stone1','宝石1','int'), (651,'stone2','Stone2','宝石2','int'),
(652,'stone3','Stone3','宝石3','int'), (701,'id','Id','编号','int'),
(702,'prototype_id','PrototypeId','原型','int'), (703,'quality','Quality','品质','int'),
(704,'quantity','Quantity','数量','int'), (705,'desc','Desc','描述','string'),
(706,'required_energy_level','RequiredEnergyLevel','需求境界','int'),
(707,'fight_power','FightPower','战力','int'), (708,'attack_speed','AttackSpeed','攻击速度','int'),
(709,'attack_time','AttackTime','攻击时间','int'), (710,'move_speed','MoveSpeed','移动速度','int'),
(711,'hit_recovery_time','HitRecoveryTime','受击时间','int'), (712,'cooldown','Cooldown','冷却','int'),
(713,'sell_price','SellPrice','售价','int'), (714,'buy_price','BuyPrice','买价','int'),
(715,'online_state','OnlineState','在线状态','int'),
(716,'offline_timestamp','OfflineTimestamp','离线时间','int'), (717,'category','Category','类别','int'),
(718,'model_m','ModelM','男模型','int'), (719,'model_f','ModelF','女模型','int'),
(720,'equipset','Equipset','套装','int'), (721,'decompose','Decompose','分解','int'),
(801,'fist','Fist','拳法','int'), (802,'sword','Sword','剑法','int'), (803,'blade','Blade','刀法','int'),
(804,'spear','Spear','枪法','int'), (805,'axe','Axe','斧法','int'), (806,'bow','Bow','弓法','int'),
(807,'sling','Sling','暗器','int'), (808,'inner','Inner','内功','int'),
(809,'barrier','Barrier','护体','int'), (810,'footwork','Footwork','身法','int'),
(811,'cleave','Cleave','劈砍','int'), (812,'fatality','Fatality','致命','int'),
(813,'hadoken','Hadoken','气功','int');

-- Items. Ids: 1xxx equips, 2xxx materials (21xx treasure map pieces), 3xxx props.
-- "category" is Cafe.Model.ItemCategory, "quality" ItemQuality, "equip_slot" EquipSlot.ID.
CREATE TABLE "w_item_category" (
  "id" INT DEFAULT 0, "keyname" TEXT DEFAULT '', "name" TEXT DEFAULT '', "tag" TEXT DEFAULT '');
INSERT INTO "w_item_category" ("id","keyname","name") VALUES
(1,'head','头盔'), (2,'body','铠甲'), (6,'fist','拳套'), (13,'fashion_head','头饰'), (15,'misc','杂物'),
(16,'stone','宝石'), (18,'potion','药品'), (27,'script_goods','道具'), (28,'bag_item','背包'), (29,'piece','碎片');
CREATE TABLE "w_item_color" (
  "id" INT DEFAULT 0, "keyname" TEXT DEFAULT '', "name" TEXT DEFAULT '', "tag" TEXT DEFAULT '',
  "icon" TEXT DEFAULT '', "effect" TEXT DEFAULT '', "rgb" TEXT DEFAULT '');
INSERT INTO "w_item_color" ("id","keyname","name","rgb") VALUES
(0,'poor','粗糙','9D9D9D'), (1,'normal','普通','FFFFFF'), (2,'good','优秀','1EFF00'), (3,'rare','精良','0070DD'),
(4,'epic','史诗','A335EE'), (5,'legendary','传说','FF8000');
CREATE TABLE "w_equip_slot" (
  "id" INT DEFAULT 0, "keyname" TEXT DEFAULT '', "name" TEXT DEFAULT '');
INSERT INTO "w_equip_slot" ("id","keyname","name") VALUES
(1,'fist','拳套'), (11,'head','头盔'), (12,'body','铠甲'), (21,'fashion_head','头饰');
CREATE TABLE "w_icon" (
  "id" INT DEFAULT 0, "icon" TEXT DEFAULT '');
INSERT INTO "w_icon" ("id","icon") VALUES (1001,'101'), (1002,'102'), (3001,'301');
CREATE TABLE "w_equip" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "equip_slot" INT DEFAULT 0, "category" INT DEFAULT 0,
  "quality" INT DEFAULT 0, "icon" TEXT DEFAULT '', "model" TEXT DEFAULT '', "need_sex" INT DEFAULT 0,
  "need_energy_level" INT DEFAULT 0, "expiration" INT DEFAULT 0, "qi_atk" INT DEFAULT 0,
  "qi_def" INT DEFAULT 0, "atk" INT DEFAULT 0, "def" INT DEFAULT 0, "decompose_id" INT DEFAULT 0,
  "equipset" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_equip" ("id","name","equip_slot","category","quality","icon","model","need_energy_level","atk","def",
  "decompose_id","equipset","desc") VALUES
(1001,'皮帽',11,1,1,'101','101',1,0,10,3,1,'新手套装之一。'),
(1002,'布衣',12,2,1,'102','102',1,0,20,3,1,'新手套装之一。'),
(1003,'铁拳套',1,6,2,'103','103',5,30,0,3,0,'拳法入门的兵器。'),
(1004,'侠客斗笠',21,13,3,'104','104',1,0,0,0,0,'时装。');
CREATE TABLE "w_equip_set" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "buff_desc_1" TEXT DEFAULT '', "buff_desc_2" TEXT DEFAULT '',
  "buff_desc_3" TEXT DEFAULT '', "head_slot" INT DEFAULT 0, "body_slot" INT DEFAULT 0,
  "arm_slot" INT DEFAULT 0, "leg_slot" INT DEFAULT 0, "accessory_slot" INT DEFAULT 0,
  "fist_slot" INT DEFAULT 0, "sword_slot" INT DEFAULT 0, "blade_slot" INT DEFAULT 0,
  "spear_slot" INT DEFAULT 0, "axe_slot" INT DEFAULT 0, "bow_slot" INT DEFAULT 0, "sling_slot" INT DEFAULT 0);
INSERT INTO "w_equip_set" ("id","name","buff_desc_1","head_slot","body_slot") VALUES
(1,'新手套装','两件：防御+10',1001,1002);
CREATE TABLE "w_goods_material" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "category" INT DEFAULT 0, "quality" INT DEFAULT 0,
  "icon" TEXT DEFAULT '', "need_energy_level" INT DEFAULT 0, "sell_price" INT DEFAULT 0,
  "valuable" INT DEFAULT 0, "sort_seq" INT DEFAULT 0, "script_id" INT DEFAULT 0, "button_show" INT DEFAULT 0,
  "tag_id" TEXT DEFAULT '', "desc" TEXT DEFAULT '', "expiration" INT DEFAULT 0);
INSERT INTO "w_goods_material" ("id","name","category","quality","icon","need_energy_level","sell_price","valuable",
  "sort_seq","button_show","tag_id","desc") VALUES
(2001,'红宝石',16,2,'201',1,10,1,1,1,'1','镶嵌后攻击+5。'),
(2002,'强化石',15,1,'202',1,5,0,2,1,'1','装备强化的材料。'),
(2101,'藏宝图1',29,3,'1',1,0,0,3,0,'3','藏宝图碎片之一。'),
(2102,'藏宝图2',29,3,'2',1,0,0,3,0,'3','藏宝图碎片之二。'),
(2103,'藏宝图3',29,3,'3',1,0,0,3,0,'3','藏宝图碎片之三。'),
(2104,'藏宝图4',29,3,'4',1,0,0,3,0,'3','藏宝图碎片之四。');
-- func_type: 1 casts skill param_1, 2 heals param_1 hp, 3 raises the bag level by param_1.
CREATE TABLE "w_goods_prop" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "category" INT DEFAULT 0, "quality" INT DEFAULT 0,
  "icon" TEXT DEFAULT '', "need_energy_level" INT DEFAULT 0, "sell_price" INT DEFAULT 0,
  "valuable" INT DEFAULT 0, "sort_seq" INT DEFAULT 0, "script_id" INT DEFAULT 0, "button_show" INT DEFAULT 0,
  "quick_use" INT DEFAULT 0, "tag_id" TEXT DEFAULT '', "func_type" INT DEFAULT 0, "param_1" INT DEFAULT 0,
  "param_2" INT DEFAULT 0, "param_3" INT DEFAULT 0, "param_4" INT DEFAULT 0, "desc" TEXT DEFAULT '',
  "expiration" INT DEFAULT 0, "cd_channel" TEXT DEFAULT '', "cd" INT DEFAULT 0);
INSERT INTO "w_goods_prop" ("id","name","category","quality","icon","need_energy_level","sell_price","sort_seq",
  "button_show","quick_use","tag_id","func_type","param_1","desc","cd_channel","cd") VALUES
(3001,'手雷',27,2,'301',1,20,1,1,1,'2',1,5001,'投出后炸晕周围的敌人。','2',10000),
(3002,'金疮药',18,1,'302',1,5,2,1,1,'2',2,500,'回复500点生命。','2',5000),
(3003,'背包扩展券',28,3,'303',1,0,3,1,0,'2',3,1,'背包等级+1。','',0);
CREATE TABLE "w_loot" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "random_cnt" INT DEFAULT 0, "id_1" INT DEFAULT 0, "cnt_1" INT DEFAULT 0, "rate_1" INT DEFAULT 0,
  "id_2" INT DEFAULT 0, "cnt_2" INT DEFAULT 0, "rate_2" INT DEFAULT 0, "id_3" INT DEFAULT 0,
  "cnt_3" INT DEFAULT 0, "rate_3" INT DEFAULT 0, "id_4" INT DEFAULT 0, "cnt_4" INT DEFAULT 0,
  "rate_4" INT DEFAULT 0, "id_5" INT DEFAULT 0, "cnt_5" INT DEFAULT 0, "rate_5" INT DEFAULT 0,
  "id_6" INT DEFAULT 0, "cnt_6" INT DEFAULT 0, "rate_6" INT DEFAULT 0, "id_7" INT DEFAULT 0,
  "cnt_7" INT DEFAULT 0, "rate_7" INT DEFAULT 0, "id_8" INT DEFAULT 0, "cnt_8" INT DEFAULT 0,
  "rate_8" INT DEFAULT 0, "id_9" INT DEFAULT 0, "cnt_9" INT DEFAULT 0, "rate_9" INT DEFAULT 0,
  "id_10" INT DEFAULT 0, "cnt_10" INT DEFAULT 0, "rate_10" INT DEFAULT 0, "id_11" INT DEFAULT 0,
  "cnt_11" INT DEFAULT 0, "rate_11" INT DEFAULT 0, "id_12" INT DEFAULT 0, "cnt_12" INT DEFAULT 0,
  "rate_12" INT DEFAULT 0, "id_13" INT DEFAULT 0, "cnt_13" INT DEFAULT 0, "rate_13" INT DEFAULT 0,
  "id_14" INT DEFAULT 0, "cnt_14" INT DEFAULT 0, "rate_14" INT DEFAULT 0, "id_15" INT DEFAULT 0,
  "cnt_15" INT DEFAULT 0, "rate_15" INT DEFAULT 0, "id_16" INT DEFAULT 0, "cnt_16" INT DEFAULT 0,
  "rate_16" INT DEFAULT 0, "id_17" INT DEFAULT 0, "cnt_17" INT DEFAULT 0, "rate_17" INT DEFAULT 0,
  "id_18" INT DEFAULT 0, "cnt_18" INT DEFAULT 0, "rate_18" INT DEFAULT 0, "id_19" INT DEFAULT 0,
  "cnt_19" INT DEFAULT 0, "rate_19" INT DEFAULT 0, "id_20" INT DEFAULT 0, "cnt_20" INT DEFAULT 0,
  "rate_20" INT DEFAULT 0, "id_21" INT DEFAULT 0, "cnt_21" INT DEFAULT 0, "rate_21" INT DEFAULT 0,
  "id_22" INT DEFAULT 0, "cnt_22" INT DEFAULT 0, "rate_22" INT DEFAULT 0, "id_23" INT DEFAULT 0,
  "cnt_23" INT DEFAULT 0, "rate_23" INT DEFAULT 0, "id_24" INT DEFAULT 0, "cnt_24" INT DEFAULT 0,
  "rate_24" INT DEFAULT 0, "id_25" INT DEFAULT 0, "cnt_25" INT DEFAULT 0, "rate_25" INT DEFAULT 0,
  "id_26" INT DEFAULT 0, "cnt_26" INT DEFAULT 0, "rate_26" INT DEFAULT 0, "id_27" INT DEFAULT 0,
  "cnt_27" INT DEFAULT 0, "rate_27" INT DEFAULT 0, "id_28" INT DEFAULT 0, "cnt_28" INT DEFAULT 0,
  "rate_28" INT DEFAULT 0, "id_29" INT DEFAULT 0, "cnt_29" INT DEFAULT 0, "rate_29" INT DEFAULT 0,
  "id_30" INT DEFAULT 0, "cnt_30" INT DEFAULT 0, "rate_30" INT DEFAULT 0, "id_31" INT DEFAULT 0,
  "cnt_31" INT DEFAULT 0, "rate_31" INT DEFAULT 0, "id_32" INT DEFAULT 0, "cnt_32" INT DEFAULT 0,
  "rate_32" INT DEFAULT 0, "id_33" INT DEFAULT 0, "cnt_33" INT DEFAULT 0, "rate_33" INT DEFAULT 0,
  "id_34" INT DEFAULT 0, "cnt_34" INT DEFAULT 0, "rate_34" INT DEFAULT 0, "id_35" INT DEFAULT 0,
  "cnt_35" INT DEFAULT 0, "rate_35" INT DEFAULT 0, "id_36" INT DEFAULT 0, "cnt_36" INT DEFAULT 0,
  "rate_36" INT DEFAULT 0, "id_37" INT DEFAULT 0, "cnt_37" INT DEFAULT 0, "rate_37" INT DEFAULT 0,
  "id_38" INT DEFAULT 0, "cnt_38" INT DEFAULT 0, "rate_38" INT DEFAULT 0, "id_39" INT DEFAULT 0,
  "cnt_39" INT DEFAULT 0, "rate_39" INT DEFAULT 0, "id_40" INT DEFAULT 0, "cnt_40" INT DEFAULT 0,
  "rate_40" INT DEFAULT 0, "id_41" INT DEFAULT 0, "cnt_41" INT DEFAULT 0, "rate_41" INT DEFAULT 0,
  "id_42" INT DEFAULT 0, "cnt_42" INT DEFAULT 0, "rate_42" INT DEFAULT 0, "id_43" INT DEFAULT 0,
  "cnt_43" INT DEFAULT 0, "rate_43" INT DEFAULT 0, "id_44" INT DEFAULT 0, "cnt_44" INT DEFAULT 0,
  "rate_44" INT DEFAULT 0, "id_45" INT DEFAULT 0, "cnt_45" INT DEFAULT 0, "rate_45" INT DEFAULT 0,
  "id_46" INT DEFAULT 0, "cnt_46" INT DEFAULT 0, "rate_46" INT DEFAULT 0, "id_47" INT DEFAULT 0,
  "cnt_47" INT DEFAULT 0, "rate_47" INT DEFAULT 0, "id_48" INT DEFAULT 0, "cnt_48" INT DEFAULT 0,
  "rate_48" INT DEFAULT 0, "id_49" INT DEFAULT 0, "cnt_49" INT DEFAULT 0, "rate_49" INT DEFAULT 0,
  "id_50" INT DEFAULT 0, "cnt_50" INT DEFAULT 0, "rate_50" INT DEFAULT 0);
INSERT INTO "w_loot" ("id","tag","name","random_cnt","id_1","cnt_1","rate_1","id_2","cnt_2","rate_2") VALUES
(1,'wolf','野狼掉落',1,2001,1,5000,3002,1,5000),
(2,'award','奖励宝箱',2,2002,5,10000,3001,1,10000),
(3,'decompose','装备分解',1,2002,2,10000,0,0,0);

-- Equip enhance, stones, compose. "equip_part" and w_stone_inlay ids are EquipSlot.ID.
CREATE TABLE "w_equip_enhance" (
  "id" INT DEFAULT 0, "enhance_quality" INT DEFAULT 0, "success_rate" INT DEFAULT 0,
  "lucky_add_rate" INT DEFAULT 0, "lucky_stone_id" INT DEFAULT 0, "max_lucky_stone_cnt" INT DEFAULT 0,
  "cost_gold" INT DEFAULT 0, "cost_goods_id_1" INT DEFAULT 0, "cost_goods_cnt_1" INT DEFAULT 0,
  "fail_type" INT DEFAULT 0, "fail_back_lv_1" INT DEFAULT 0, "fail_back_odds_1" INT DEFAULT 0,
  "fail_back_lv_2" INT DEFAULT 0, "fail_back_odds_2" INT DEFAULT 0, "fail_back_lv_3" INT DEFAULT 0,
  "fail_back_odds_3" INT DEFAULT 0, "fail_back_lv_4" INT DEFAULT 0, "fail_back_odds_4" INT DEFAULT 0,
  "fail_back_lv_5" INT DEFAULT 0, "fail_back_odds_5" INT DEFAULT 0);
INSERT INTO "w_equip_enhance" ("id","enhance_quality","success_rate","lucky_add_rate","lucky_stone_id",
  "max_lucky_stone_cnt","cost_gold","cost_goods_id_1","cost_goods_cnt_1","fail_type","fail_back_lv_1",
  "fail_back_odds_1") VALUES
(1,1,10000,1000,2002,3,100,2002,1,0,0,0),
(2,1,8000,1000,2002,3,200,2002,2,1,1,10000),
(3,2,6000,1000,2002,3,400,2002,3,1,2,10000);
CREATE TABLE "w_equip_enhance_attr" (
  "id" INT DEFAULT 0, "enhance_lv" INT DEFAULT 0, "equip_part" INT DEFAULT 0, "Damage_rate" INT DEFAULT 0,
  "Armor_rate" INT DEFAULT 0, "awaken_attr_type" INT DEFAULT 0, "awaken_attr_value" INT DEFAULT 0);
INSERT INTO "w_equip_enhance_attr" ("id","enhance_lv","equip_part","Damage_rate","Armor_rate") VALUES
(1,1,11,0,105), (2,1,12,0,105), (3,1,1,105,0), (4,2,11,0,110), (5,2,12,0,110), (6,2,1,110,0);
CREATE TABLE "w_stone_compound" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "level" INT DEFAULT 0, "quality" INT DEFAULT 0,
  "attr_type" INT DEFAULT 0, "attr_value" INT DEFAULT 0, "com_need_id" INT DEFAULT 0,
  "com_need_cnt" INT DEFAULT 0, "need_money" INT DEFAULT 0, "success_rate" INT DEFAULT 0);
INSERT INTO "w_stone_compound" ("id","name","level","quality","attr_type","attr_value","com_need_id","com_need_cnt",
  "need_money","success_rate") VALUES
(2001,'红宝石',1,2,12,5,2002,3,100,8000);
CREATE TABLE "w_stone_inlay" (
  "id" INT DEFAULT 0, "inlay_attr_type1" INT DEFAULT 0, "inlay_attr_type2" INT DEFAULT 0,
  "inlay_attr_type3" INT DEFAULT 0);
INSERT INTO "w_stone_inlay" ("id","inlay_attr_type1","inlay_attr_type2") VALUES (1,12,25), (11,16,8), (12,16,8);
CREATE TABLE "w_goods_compose" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "material_cnt1" INT DEFAULT 0,
  "material_id2" INT DEFAULT 0, "material_cnt2" INT DEFAULT 0, "material_id3" INT DEFAULT 0,
  "material_cnt3" INT DEFAULT 0, "copper" INT DEFAULT 0, "category" INT DEFAULT 0,
  "material_id1" INT DEFAULT 0, "filter" INT DEFAULT 0, "quality" INT DEFAULT 0);
INSERT INTO "w_goods_compose" ("id","tag","name","material_id1","material_cnt1","copper","category","quality") VALUES
(3001,'grenade','手雷',2002,2,50,27,2);

-- Skills. 1000/2000/3000 are the fixed skills of FightMainUI (shock near a foe, camp 1 grab, camp 2 pick),
-- 4x01 the hero skills (level = id % 100; 4102 is 4101 upgraded), 5001 the grenade, 6001 a monster bite.
-- "category" is WSkillPrototype.SkillCategory (114 hero, 115 monster, 116 game, 117 item); icons "a,b,c".
CREATE TABLE "w_skill" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "keyname" TEXT DEFAULT '', "atk_type" INT DEFAULT 0,
  "iff_self" INT DEFAULT 0, "iff_friend" INT DEFAULT 0, "iff_neutral" INT DEFAULT 0, "iff_foe" INT DEFAULT 0,
  "category" INT DEFAULT 0, "level" INT DEFAULT 0, "energy" INT DEFAULT 0, "attack_delta" INT DEFAULT 0,
  "dodge" INT DEFAULT 0, "hit" INT DEFAULT 0, "critical" INT DEFAULT 0, "atk" INT DEFAULT 0,
  "def" INT DEFAULT 0, "qi_atk" INT DEFAULT 0, "qi_def" INT DEFAULT 0, "effect" TEXT DEFAULT '',
  "effect_fly" TEXT DEFAULT '', "effect_hit" TEXT DEFAULT '', "shape" INT DEFAULT 0, "range" INT DEFAULT 0,
  "affect_min_range" INT DEFAULT 0, "affect_max_range" INT DEFAULT 0, "cooldown" INT DEFAULT 0,
  "duration" INT DEFAULT 0, "consume_body_hp_per_attack" INT DEFAULT 0,
  "consume_body_hp_per_second" INT DEFAULT 0, "regerate_hp_per_second" INT DEFAULT 0,
  "trigger_rate" INT DEFAULT 0, "trigger_body_hp_rate" INT DEFAULT 0, "absorb_body_hp_rate" INT DEFAULT 0,
  "attack_bonus_rate" INT DEFAULT 0, "stun_time" INT DEFAULT 0, "combo" INT DEFAULT 0,
  "learn_npc_id" TEXT DEFAULT '', "spawn_npcs" TEXT DEFAULT '', "icon" TEXT DEFAULT '',
  "hit_sound_1" INT DEFAULT 0, "hit_sound_2" INT DEFAULT 0, "hit_sound_3" INT DEFAULT 0,
  "hit_sound_4" INT DEFAULT 0, "hit_sound_5" INT DEFAULT 0, "miss_sound" TEXT DEFAULT '',
  "sound_event_start" TEXT DEFAULT '', "sound_event_end" TEXT DEFAULT '', "brief" TEXT DEFAULT '',
  "cost_virtue" INT DEFAULT 0, "cost_copper" INT DEFAULT 0, "sound_hit" TEXT DEFAULT '',
  "sound_miss" TEXT DEFAULT '', "desc" TEXT DEFAULT '', "buff" TEXT DEFAULT '', "cd_channel" TEXT DEFAULT '');
INSERT INTO "w_skill" ("id","name","keyname","iff_foe","category","cooldown","duration","range","icon","brief",
  "buff","cd_channel") VALUES
(1000,'电击','shock',1,116,10,0,3,'4,6,2','电晕身边的敌人。','3001','3'),
(2000,'抢夺','grab',1,116,10,0,2,'4,6,3','抢走身边敌人的碎片。','','1'),
(3000,'拾取','pick',0,116,1,0,1,'4,6,1','拾取脚下的道具。','','1'),
(4101,'飞速','rapid',0,114,30,10000,0,'4,6,12','10秒内移速+100%。','3003','1'),
(4102,'飞速','rapid',0,114,25,10000,0,'4,6,12','10秒内移速+100%，冷却更短。','3003','1'),
(4201,'冰狱','freeze',1,114,30,1500,5,'4,6,11','冰冻范围内的敌人1.5秒。','3002','1'),
(4301,'猛击','bash',1,114,30,2500,2,'4,6,13','晕眩最近的敌人2.5秒。','3001','1'),
(4401,'遁甲','cross',0,114,30,5000,0,'4,6,15','5秒内移速+50%，可穿越地形。','3003','1'),
(4501,'隐蔽','hide',0,114,30,10000,0,'4,6,14','10秒内隐身。','3004','1'),
(5001,'手雷','grenade',1,117,10,2500,4,'4,6,20','炸晕范围内的敌人。','3001','2'),
(6001,'撕咬','bite',1,115,2,0,1,'4,6,30','','','');
CREATE TABLE "w_skill_upgrade" (
  "id" INT DEFAULT 0, "upgrade_id" INT DEFAULT 0, "exp" INT DEFAULT 0, "up_manual" INT DEFAULT 0,
  "up_need_virtue" INT DEFAULT 0, "up_need_coin" INT DEFAULT 0, "up_need_item" TEXT DEFAULT '',
  "tag" TEXT DEFAULT '');
INSERT INTO "w_skill_upgrade" ("id","upgrade_id","exp","up_need_virtue","up_need_coin","up_need_item") VALUES
(4101,4102,100,10,100,'2002;1');
CREATE TABLE "w_skill_virtue" (
  "id" INT DEFAULT 0, "virtue_start" INT DEFAULT 0, "virtue_end" INT DEFAULT 0, "virtue_cost" INT DEFAULT 0,
  "coin_cost" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_skill_virtue" ("id","virtue_start","virtue_end","virtue_cost","coin_cost","desc") VALUES
(1,0,99,10,100,'初窥门径'), (2,100,499,20,200,'登堂入室'), (3,500,999,30,300,'炉火纯青');
-- w_exp: id is the role level, "initial" the exp at which it starts.
CREATE TABLE "w_exp" (
  "id" INT DEFAULT 0, "initial" INT DEFAULT 0, "grow" INT DEFAULT 0);
INSERT INTO "w_exp" ("id","initial","grow") VALUES (1,0,100), (2,100,150), (3,250,200), (4,450,250), (5,700,300);
CREATE TABLE "w_speed_time" (
  "id" INT DEFAULT 0, "time" INT DEFAULT 0);
INSERT INTO "w_speed_time" ("id","time") VALUES (100,1000), (150,800), (200,600);
-- Buffs 3001 stun, 3002 freeze, 3003 speed up, 3004 invisible (bit i of the Buff attributes is BuffID 3000+i); attr "AttrID:value"; effects and sounds "a,b,c".
CREATE TABLE "w_buff" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "category" INT DEFAULT 0, "debuff" INT DEFAULT 0,
  "icon" TEXT DEFAULT '', "attr_1" TEXT DEFAULT '', "attr_2" TEXT DEFAULT '', "attr_3" TEXT DEFAULT '',
  "attr_4" TEXT DEFAULT '', "affect_1" TEXT DEFAULT '', "affect_2" TEXT DEFAULT '',
  "affect_3" TEXT DEFAULT '', "affect_4" TEXT DEFAULT '', "effect" TEXT DEFAULT '',
  "effect2" TEXT DEFAULT '', "effect3" TEXT DEFAULT '', "duration" INT DEFAULT 0, "chk_mask" TEXT DEFAULT '',
  "add_mask" TEXT DEFAULT '', "rmv_mask" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "audio_start" TEXT DEFAULT '', "audio_end" TEXT DEFAULT '', "audio_loop" TEXT DEFAULT '',
  "audio_interval" INT DEFAULT 0, "audio_hit" TEXT DEFAULT '', "hover_height" INT DEFAULT 0,
  "speed" INT DEFAULT 0, "sound_start" TEXT DEFAULT '', "sound_end" TEXT DEFAULT '',
  "sound_loop" TEXT DEFAULT '', "sound_hit" TEXT DEFAULT '');
INSERT INTO "w_buff" ("id","name","category","debuff","icon","attr_1","effect","effect2","effect3","duration","desc") VALUES
(3001,'眩晕',1,1,'1','','5,1,19','5,1,20','',2500,'无法行动。'),
(3002,'冰冻',1,1,'2','','5,1,21','5,1,22','',1500,'无法行动。'),
(3003,'加速',2,0,'3','710:100','5,1,23','5,1,24','',10000,'移动速度提高。'),
(3004,'隐身',2,0,'4','','5,1,25','','',10000,'敌人看不见你。');
-- Cooldown channels (skills and items name them in "cd_channel"); LastTime in ms.
CREATE TABLE "w_cd" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "LastTime" INT DEFAULT 0, "refer" INT DEFAULT 0);
INSERT INTO "w_cd" ("id","tag","LastTime") VALUES (1,'skill',10000), (2,'item',5000), (3,'public',1000);

-- Npcs: 400001 the guide's landmine (GuideLevelManager), 400002 the village head (quest giver),
-- 400003 the wolf (quest and daily kill target, drops loot 1); 400004-400008 a view of each kind (UnitFactroy:
-- trap, pickup, spine, alert, recharge point). "category" is UnitCategory, "camp" w_camp.
CREATE TABLE "w_npc" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "show_name" INT DEFAULT 0, "desc" TEXT DEFAULT '',
  "title" TEXT DEFAULT '', "show_title" INT DEFAULT 0, "camp" INT DEFAULT 0, "category" INT DEFAULT 0,
  "level" INT DEFAULT 0, "exp" INT DEFAULT 0, "skill_exp" INT DEFAULT 0, "virtue" INT DEFAULT 0,
  "respawn_time" INT DEFAULT 0, "life_time" INT DEFAULT 0, "interactive" INT DEFAULT 0,
  "function_id" INT DEFAULT 0, "wander" INT DEFAULT 0, "radius" INT DEFAULT 0, "alert_type" INT DEFAULT 0,
  "alert_range" INT DEFAULT 0, "alert_angle" INT DEFAULT 0, "follow_range" INT DEFAULT 0,
  "retracement" INT DEFAULT 0, "move_speed_rate" INT DEFAULT 0, "atk" INT DEFAULT 0, "def" INT DEFAULT 0,
  "qi_atk" INT DEFAULT 0, "qi_def" INT DEFAULT 0, "hp_max" INT DEFAULT 0, "show_hp" INT DEFAULT 0,
  "qi_max" INT DEFAULT 0, "attack_delta" INT DEFAULT 0, "dodge" INT DEFAULT 0, "hit" INT DEFAULT 0,
  "critical" INT DEFAULT 0, "damage_min" INT DEFAULT 0, "immune_damage" INT DEFAULT 0,
  "immune_ranged_damage" INT DEFAULT 0, "allow_fight" INT DEFAULT 0, "skills" TEXT DEFAULT '',
  "ais" TEXT DEFAULT '', "hatred" INT DEFAULT 0, "birth_sound" TEXT DEFAULT '',
  "attack_sound" TEXT DEFAULT '', "death_sound" TEXT DEFAULT '', "idle_sound" TEXT DEFAULT '',
  "hit_sound" TEXT DEFAULT '', "drop_id" INT DEFAULT 0, "model" TEXT DEFAULT '',
  "collide_radius" INT DEFAULT 0, "icon" TEXT DEFAULT '');
INSERT INTO "w_npc" ("id","name","show_name","desc","camp","category","level","exp","respawn_time","interactive",
  "atk","def","hp_max","show_hp","skills","drop_id","model","collide_radius","icon") VALUES
(400001,'地雷',0,'踩中即被炸晕。',2,40,1,0,0,0,100,0,1,0,'5001',0,'ZhuMei',50,'1'),
(400002,'村长',1,'雾都村的村长。',1,20,10,0,0,1,0,0,1000,0,'',0,'ZhuMei',50,'2'),
(400003,'野狼',1,'成群出没的野狼。',2,10,3,20,30,0,30,10,300,1,'6001',1,'ZhuMei',50,'3'),
(400004,'捕兽夹',0,'踩中即被夹住。',2,64,1,0,0,0,0,0,100,0,'',0,'ZhuMei',50,'4'),
(400005,'补给箱',1,'走近即可打开。',0,65,1,0,0,1,0,0,100,0,'',0,'ZhuMei',50,'5'),
(400006,'稻草人',1,'会动的稻草人。',0,67,1,0,0,0,0,0,100,0,'',0,'ZhuMei',50,'6'),
(400007,'监视器',1,'发现敌人就报警。',2,68,1,0,0,0,0,0,100,0,'',0,'ZhuMei',50,'7'),
(400008,'充能桩',1,'点击按钮充能。',0,69,1,0,0,1,0,0,100,0,'',0,'ZhuMei',50,'8');
-- Camp relations: CampN = attitude to camp N (0 neutral, 1 friend, 2 foe). Colors by reputation range.
CREATE TABLE "w_camp" (
  "id" INT DEFAULT 0, "Camp0" INT DEFAULT 0, "Camp1" INT DEFAULT 0, "Camp2" INT DEFAULT 0,
  "Camp3" INT DEFAULT 0, "Camp4" INT DEFAULT 0);
INSERT INTO "w_camp" ("id","Camp0","Camp1","Camp2") VALUES (1,0,1,2), (2,0,2,1);
CREATE TABLE "w_camp_color" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "min_val" INT DEFAULT 0,
  "max_val" INT DEFAULT 0, "h_val" INT DEFAULT 0, "s_val" INT DEFAULT 0, "b_val" INT DEFAULT 0);
INSERT INTO "w_camp_color" ("id","tag","name","min_val","max_val","h_val","s_val","b_val") VALUES
(1,'hate','仇恨',0,3000,0,100,100), (2,'neutral','中立',3000,6000,60,100,100), (3,'honored','尊敬',6000,10000,120,100,100);

-- Levels: level -> level type (type / 100: 2 five, 3 six, 4 one; GameDefine.defaultModel 201) -> scene.
-- 800 is the city (the lobby: finishWindows' Return and the tutorial's end ask for it); 802 is the level MatchWindows prepares. Pieces 2101-2104 (GuideFightMainUI) make piece set 21.
CREATE TABLE "w_scene" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "scene" TEXT DEFAULT '', "scale" INT DEFAULT 0);
INSERT INTO "w_scene" ("id","name","scene","scale") VALUES
(101,'主城','MainCity',100), (1001,'雾都','1001',100), (1002,'古堡','1002',100);
CREATE TABLE "w_level_type" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "keyname" TEXT DEFAULT '',
  "duration" INT DEFAULT 0, "badgenum" INT DEFAULT 0, "need_gold" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_level_type" ("id","tag","name","keyname","duration","badgenum","need_gold","desc") VALUES
(201,'five','五人寻宝','five',300,4,0,'两队各五人，先集齐藏宝图者胜。'),
(301,'six','六人夺宝','six',300,4,0,'六人混战，提交碎片最多者胜。'),
(401,'one','单人练习','one',180,0,0,'熟悉操作的练习关。');
CREATE TABLE "w_level" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "type" INT DEFAULT 0, "scene_id" INT DEFAULT 0,
  "birth_x" INT DEFAULT 0, "birth_y" INT DEFAULT 0, "npc_cfg" TEXT DEFAULT '', "target_cfg" TEXT DEFAULT '',
  "open_time" TEXT DEFAULT '', "life_time" INT DEFAULT 0, "desc" TEXT DEFAULT '',
  "revive_ids" TEXT DEFAULT '', "level_target_1" TEXT DEFAULT '', "level_target_2" TEXT DEFAULT '',
  "level_target_3" TEXT DEFAULT '', "level_target_4" TEXT DEFAULT '', "birth_point" TEXT DEFAULT '',
  "jump_point" TEXT DEFAULT '', "revive_point" TEXT DEFAULT '', "camera_rot" INT DEFAULT 0,
  "camera_height" INT DEFAULT 0, "camera_length" INT DEFAULT 0, "bgms" TEXT DEFAULT '',
  "bgm_play" INT DEFAULT 0, "drag_dead" INT DEFAULT 0, "plot" INT DEFAULT 0, "place_stone" INT DEFAULT 0,
  "character_level" INT DEFAULT 0, "loading_cate" INT DEFAULT 0, "weather" TEXT DEFAULT '');
INSERT INTO "w_level" ("id","name","type","scene_id","birth_x","birth_y","life_time","desc","revive_ids",
  "camera_rot","camera_height","camera_length","bgm_play","plot","character_level","loading_cate") VALUES
(800,'主城',0,101,0,0,0,'大厅。','',0,1000,1500,0,0,1,100),
(801,'新手训练',401,1001,0,0,180,'学会拾取、提交和使用技能。','1',0,1000,1500,1,1,1,100),
(802,'雾都寻宝',201,1001,10,10,300,'在雾都中找齐藏宝图。','1;2',0,1000,1500,1,0,1,100),
(803,'古堡夺宝',301,1002,10,10,300,'在古堡中抢夺藏宝图。','1;2',0,1000,1500,1,0,1,100);
CREATE TABLE "w_piece_set" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "pieces" TEXT DEFAULT '',
  "icon" TEXT DEFAULT '', "cover" TEXT DEFAULT '', "cg" TEXT DEFAULT '');
INSERT INTO "w_piece_set" ("id","tag","name","pieces","icon","cover","cg") VALUES
(21,'map','藏宝图','2101;2102;2103;2104','21','21','21');
CREATE TABLE "w_map_marker" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "level_id" INT DEFAULT 0, "name" TEXT DEFAULT '',
  "x" INT DEFAULT 0, "y" INT DEFAULT 0, "npc_id" INT DEFAULT 0);
INSERT INTO "w_map_marker" ("id","tag","level_id","name","x","y","npc_id") VALUES (1,'head',802,'村长',12,8,400002);
CREATE TABLE "w_plot" (
  "id" INT DEFAULT 0, "duration_sec" INT DEFAULT 0, "force_sec" INT DEFAULT 0, "res" TEXT DEFAULT '',
  "desc" TEXT DEFAULT '');
INSERT INTO "w_plot" ("id","duration_sec","force_sec","res","desc") VALUES (1,10,3,'plot_intro','新手训练开场。');
-- Revive: category 1 waits at the revive point, 2 pays to revive in place.
CREATE TABLE "w_revive" (
  "id" INT DEFAULT 0, "category" INT DEFAULT 0, "dispname" TEXT DEFAULT '', "wait_time" INT DEFAULT 0,
  "item_id" INT DEFAULT 0, "item_cnt" INT DEFAULT 0, "money" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_revive" ("id","category","dispname","wait_time","money","desc") VALUES
(1,1,'复活点复活',10,0,'10秒后在复活点复活。'), (2,2,'原地复活',0,100,'花费100金币原地复活。');
-- w_realm: highest first, RealmSystem.GetRealmName takes the first row the points reach.
CREATE TABLE "w_realm" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "realm_point" INT DEFAULT 0, "skill_id" INT DEFAULT 0);
INSERT INTO "w_realm" ("id","tag","realm_point","skill_id") VALUES (3,'大成',500,4102), (2,'小成',100,4101), (1,'入门',0,0);
CREATE TABLE "w_team_target" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "cate" TEXT DEFAULT '', "name" TEXT DEFAULT '',
  "level_id" TEXT DEFAULT '', "min" INT DEFAULT 0);
INSERT INTO "w_team_target" ("id","cate","name","level_id","min") VALUES (1,'1','雾都寻宝','802',1), (2,'2','古堡夺宝','803',2);

-- Quests. Targets "category;id;count" (QuestTarget.Category: 1 dialog, 2 kill npc, 6 enter level);
-- dialogs are w_quest_dialog ids, npcs w_npc ids, reward_item "item;count".
CREATE TABLE "w_quest_category" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "keyname" TEXT DEFAULT '');
INSERT INTO "w_quest_category" ("id","tag","name","keyname") VALUES (1,'main','主线','main'), (2,'side','支线','side');
CREATE TABLE "w_quest_dialog" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "cate" TEXT DEFAULT '', "npc" TEXT DEFAULT '',
  "image" TEXT DEFAULT '', "layout" TEXT DEFAULT '', "content" TEXT DEFAULT '');
INSERT INTO "w_quest_dialog" ("id","cate","npc","layout","content") VALUES
(1,'1','400002','1','你好，旅人。雾都最近不太平。'),
(2,'1','400002','1','村外野狼成群，帮我赶走五只吧。'),
(3,'1','400002','2','辛苦了！这顶皮帽送给你。');
CREATE TABLE "w_quest" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "targetdesc1" TEXT DEFAULT '', "targetdesc2" TEXT DEFAULT '', "targetdesc3" TEXT DEFAULT '',
  "targetdesc4" TEXT DEFAULT '', "line" INT DEFAULT 0, "category" TEXT DEFAULT '',
  "requiredLV" INT DEFAULT 0, "requiredLVMax" INT DEFAULT 0, "prev_quest" TEXT DEFAULT '',
  "follow_quest" TEXT DEFAULT '', "giveup" INT DEFAULT 0, "auto_accept" INT DEFAULT 0,
  "auto_complete" INT DEFAULT 0, "issue_npc" TEXT DEFAULT '', "issue_level" TEXT DEFAULT '',
  "issue_dialog" TEXT DEFAULT '', "return_npc" TEXT DEFAULT '', "return_level" TEXT DEFAULT '',
  "return_dialog" TEXT DEFAULT '', "trace" TEXT DEFAULT '', "target1" TEXT DEFAULT '',
  "target2" TEXT DEFAULT '', "target3" TEXT DEFAULT '', "target4" TEXT DEFAULT '',
  "reward_exp" INT DEFAULT 0, "reward_gold" INT DEFAULT 0, "reward_diamond" INT DEFAULT 0,
  "reward_item" TEXT DEFAULT '');
INSERT INTO "w_quest" ("id","name","desc","targetdesc1","line","category","requiredLV","requiredLVMax","follow_quest",
  "prev_quest","auto_accept","issue_npc","issue_level","issue_dialog","return_npc","return_level","return_dialog",
  "trace","target1","reward_exp","reward_gold","reward_item") VALUES
(1001,'初到雾都','去见村长。','与村长交谈',1,'1',1,99,'1002','',1,'400002','802','1','400002','802','1',
  '400002','1;1',50,10,'3002;2'),
(1002,'清剿野狼','替村长赶走野狼。','击败野狼 5只',1,'1',1,99,'','1001',0,'400002','802','2','400002','802','3',
  '400003','2;400003;5',100,20,'1001;1');
CREATE TABLE "module" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "category" INT DEFAULT 0,
  "param_1" TEXT DEFAULT '', "param_2" TEXT DEFAULT '', "param_3" TEXT DEFAULT '');
INSERT INTO "module" ("id","tag","name","category") VALUES (1,'bag','背包',1), (2,'mall','商城',1);
-- Daily targets and their score boxes (loot ids).
CREATE TABLE "w_quest_daily" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "icon" TEXT DEFAULT '', "lv_min" INT DEFAULT 0, "lv_max" INT DEFAULT 0, "open" TEXT DEFAULT '',
  "close" TEXT DEFAULT '', "reset" TEXT DEFAULT '', "times" INT DEFAULT 0, "target" TEXT DEFAULT '',
  "guide" TEXT DEFAULT '', "score" INT DEFAULT 0);
INSERT INTO "w_quest_daily" ("id","name","desc","icon","lv_min","lv_max","open","close","reset","times","target",
  "guide","score") VALUES
(1,'每日寻宝','参加3场雾都寻宝。','1',1,99,'00:00','24:00','05:00',3,'6;802;3','1',30),
(2,'清剿野狼','击败10只野狼。','2',1,99,'00:00','24:00','05:00',1,'2;400003;10','',20);
CREATE TABLE "w_quest_daily_award" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "score" INT DEFAULT 0, "loot" TEXT DEFAULT '', "icon" TEXT DEFAULT '');
INSERT INTO "w_quest_daily_award" ("id","name","score","loot","icon") VALUES (1,'小宝箱',30,'2','1'), (2,'大宝箱',50,'2;1','2');
-- New player guide: steps chained by next_id (0 ends); dialogs are w_quest_dialog ids.
CREATE TABLE "w_guide" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "next_id" INT DEFAULT 0,
  "ui" INT DEFAULT 0, "force" INT DEFAULT 0, "mask" INT DEFAULT 0, "anchor" TEXT DEFAULT '',
  "operation" INT DEFAULT 0, "action" INT DEFAULT 0, "target_1" TEXT DEFAULT '', "target_2" TEXT DEFAULT '',
  "skip" INT DEFAULT 0, "cate" INT DEFAULT 0, "dialogs" TEXT DEFAULT '');
INSERT INTO "w_guide" ("id","name","next_id","ui","force","mask","anchor","operation","action","cate","dialogs") VALUES
(1,'移动',2,1,1,1,'0;0',1,1,1,'1'), (2,'拾取碎片',3,1,1,1,'0;0',1,2,1,''), (3,'提交碎片',0,1,1,0,'0;0',1,3,1,'3');

-- Messages: categories by channel flags, error tips by id (S2C_MSG_ERROR), loading tips (cate 100).
CREATE TABLE "w_msg_category" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "keyname" TEXT DEFAULT '',
  "notify" INT DEFAULT 0, "events" INT DEFAULT 0, "billboard" INT DEFAULT 0, "tip" INT DEFAULT 0,
  "popup" INT DEFAULT 0, "bubble" INT DEFAULT 0, "portrait" INT DEFAULT 0, "speaker" INT DEFAULT 0,
  "world" INT DEFAULT 0, "scene" INT DEFAULT 0, "near" INT DEFAULT 0, "team" INT DEFAULT 0,
  "guild" INT DEFAULT 0, "system" INT DEFAULT 0, "personal" INT DEFAULT 0);
INSERT INTO "w_msg_category" ("id","tag","name","keyname","tip","world","team","guild","system") VALUES
(1,'world','世界','world',0,1,0,0,0), (2,'team','队伍','team',0,0,1,0,0), (3,'guild','帮派','guild',0,0,0,1,0),
(4,'system','系统','system',1,0,0,0,1);
CREATE TABLE "w_msg_tip" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "floating" INT DEFAULT 0, "rolling" INT DEFAULT 0, "pop" INT DEFAULT 0);
INSERT INTO "w_msg_tip" ("id","tag","name","desc","floating") VALUES
(1,'ok','成功','操作成功。',1), (1001,'bag_full','背包已满','背包已满。',1), (1002,'no_gold','金币不足','金币不足。',1),
(1003,'low_level','等级不足','等级不足。',1);
CREATE TABLE "w_msg_loading" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "cate" INT DEFAULT 0,
  "level_min" INT DEFAULT 0, "level_max" INT DEFAULT 0, "rate" INT DEFAULT 0, "desc" TEXT DEFAULT '',
  "floating" INT DEFAULT 0, "rolling" INT DEFAULT 0, "pop" INT DEFAULT 0);
INSERT INTO "w_msg_loading" ("id","name","cate","level_min","level_max","rate","desc","floating") VALUES
(1,'tip1',100,1,99,100,'集齐四张藏宝图碎片即可获胜。',1), (2,'tip2',100,1,99,100,'被电击的敌人会掉落碎片。',1);
CREATE TABLE "w_censored_word" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '');
INSERT INTO "w_censored_word" ("id","name") VALUES (1,'外挂'), (2,'作弊');

-- Heroes 1-5 (WindowBaike shows all five) with skins hero*100+n; "skin" is the default skin, "skill" a w_skill.
-- Skin icon and anime are res ids "a;b;c", model is the Spine skin index.
CREATE TABLE "w_hero" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "keyname" TEXT DEFAULT '',
  "skin" INT DEFAULT 0, "skill" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_hero" ("id","tag","name","keyname","skin","skill","desc") VALUES
(1,'flyer','飞侠','flyer',101,4101,'身轻如燕，擅长奔袭。'),
(2,'ice','冰女','ice',201,4201,'以冰封敌，控制全场。'),
(3,'rogue','流氓','rogue',301,4301,'近身猛击，晕眩敌人。'),
(4,'ninja','忍者','ninja',401,4401,'遁甲穿行，来去无踪。'),
(5,'detective','侦探','detective',501,4501,'隐蔽身形，洞察道具。');
CREATE TABLE "w_hero_skin" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "hero" INT DEFAULT 0,
  "icon" TEXT DEFAULT '', "model" TEXT DEFAULT '', "anime" TEXT DEFAULT '', "quality" INT DEFAULT 0);
INSERT INTO "w_hero_skin" ("id","tag","name","hero","icon","model","anime","quality") VALUES
(101,'','飞侠',1,'4;5;1','0','5;2;1',1), (102,'','飞侠·夜行',1,'4;5;2','1','5;2;1',3), (201,'','冰女',2,'4;5;3','0','5;2;2',1),
(301,'','流氓',3,'4;5;4','0','5;2;3',1), (401,'','忍者',4,'4;5;5','0','5;2;4',1), (501,'','侦探',5,'4;5;6','0','5;2;5',1);
-- Random role names (RoleSystem: last_name + first_name ids).
CREATE TABLE "w_last_name" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '');
INSERT INTO "w_last_name" ("id","name") VALUES (1,'李'), (2,'王'), (3,'张');
CREATE TABLE "w_first_name" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '');
INSERT INTO "w_first_name" ("id","name") VALUES (1,'云'), (2,'风'), (3,'雪');

-- Badges (icon: a number) and achievements (s_counter: "counter" names the server counter, "value" the goal).
CREATE TABLE "s_badge" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "icon" TEXT DEFAULT '',
  "desc" TEXT DEFAULT '');
INSERT INTO "s_badge" ("id","tag","name","icon","desc") VALUES
(1,'novice','新手徽章','1','完成新手训练。'), (2,'hunter','寻宝达人','2','提交100张碎片。'), (3,'winner','常胜将军','3','赢得50场比赛。');
CREATE TABLE "s_counter" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "counter" TEXT DEFAULT '',
  "value" INT DEFAULT 0, "money" INT DEFAULT 0, "honor" INT DEFAULT 0, "icon" TEXT DEFAULT '',
  "force1" INT DEFAULT 0, "force2" INT DEFAULT 0, "hero1" INT DEFAULT 0, "hero2" INT DEFAULT 0,
  "hero3" INT DEFAULT 0, "hero4" INT DEFAULT 0, "hero5" INT DEFAULT 0, "mode1" INT DEFAULT 0,
  "mode2" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "s_counter" ("id","tag","name","counter","value","money","honor","icon","desc") VALUES
(1,'first_win','初出茅庐','win',1,100,10,'11','赢得1场比赛。'),
(2,'submit','寻宝高手','submit',10,200,20,'12','提交10张碎片。'),
(3,'kill','百战百胜','kill',20,300,30,'13','击倒20名敌人。');

-- Shops. Mall shelves 60000-60006 are the goods of each weekday (ShoppingWindows); goods are s_goods ids.
CREATE TABLE "s_goods" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "quality" TEXT DEFAULT '', "icon" TEXT DEFAULT '',
  "item" INT DEFAULT 0, "count" INT DEFAULT 0, "price" INT DEFAULT 0);
INSERT INTO "s_goods" ("id","name","quality","icon","item","count","price") VALUES
(1,'手雷','2','4,13,301',3001,1,100), (2,'金疮药','1','4,13,302',3002,5,50), (3,'背包扩展券','3','4,13,303',3003,1,3000),
(4,'强化石','1','4,13,202',2002,10,200);
CREATE TABLE "s_mall" (
  "id" INT DEFAULT 0, "cate" INT DEFAULT 0, "good1" INT DEFAULT 0, "good2" INT DEFAULT 0,
  "good3" INT DEFAULT 0, "good4" INT DEFAULT 0, "good5" INT DEFAULT 0, "good6" INT DEFAULT 0,
  "good7" INT DEFAULT 0, "good8" INT DEFAULT 0);
INSERT INTO "s_mall" ("id","cate","good1","good2","good3") VALUES
(60000,1,1,2,3), (60001,1,1,2,4), (60002,1,2,3,4), (60003,1,1,3,4), (60004,1,1,2,3), (60005,1,1,2,4), (60006,1,1,2,3);
CREATE TABLE "w_mall" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "category" INT DEFAULT 0, "name" TEXT DEFAULT '',
  "desc" TEXT DEFAULT '', "goods_id" INT DEFAULT 0, "goods_type" INT DEFAULT 0, "goods_count" INT DEFAULT 0,
  "goods_level" INT DEFAULT 0, "price_type" INT DEFAULT 0, "price_value" INT DEFAULT 0,
  "sign_0" INT DEFAULT 0, "sign_1" INT DEFAULT 0, "cate_mall" INT DEFAULT 0, "discount" INT DEFAULT 0,
  "limit_type" INT DEFAULT 0, "limit_cnt" INT DEFAULT 0);
INSERT INTO "w_mall" ("id","category","name","goods_id","goods_type","goods_count","price_type","price_value","cate_mall",
  "discount") VALUES
(1,1,'手雷',3001,1,1,1,100,1,100), (2,1,'金疮药',3002,1,5,1,50,1,100);
CREATE TABLE "w_shop_fashion" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '', "item_id" INT DEFAULT 0,
  "item_cnt" INT DEFAULT 0, "price_type" INT DEFAULT 0, "price_value" INT DEFAULT 0, "group" INT DEFAULT 0,
  "priority" INT DEFAULT 0, "soldout" INT DEFAULT 0, "sex" INT DEFAULT 0);
INSERT INTO "w_shop_fashion" ("id","name","desc","item_id","item_cnt","price_type","price_value","group","priority",
  "soldout") VALUES
(1,'侠客斗笠','头饰',1004,1,1,500,1,1,0), (2,'旧斗笠','已下架',1004,1,1,300,1,2,1);
CREATE TABLE "w_random_shop_goods" (
  "id" INT DEFAULT 0, "goods_id" INT DEFAULT 0, "goods_cnt" INT DEFAULT 0, "max_buy_times" INT DEFAULT 0,
  "price_type" INT DEFAULT 0, "price_value" INT DEFAULT 0);
INSERT INTO "w_random_shop_goods" ("id","goods_id","goods_cnt","max_buy_times","price_type","price_value") VALUES
(1,3001,1,5,1,100), (2,2002,5,10,1,50), (3,3002,3,5,2,10);

-- Guild: w_guild rows are guild levels; buildings type*100+level (types: 1 stone, 2 drum, 3 guard, 4 skill);
-- auras "index" is GuildAuraCategory (1-4); zhangu levels are drum building levels.
CREATE TABLE "w_guild" (
  "id" INT DEFAULT 0, "member_max" INT DEFAULT 0, "honer_max" INT DEFAULT 0, "money_max" INT DEFAULT 0,
  "need_honor" INT DEFAULT 0, "need_money" INT DEFAULT 0, "stone_icon" TEXT DEFAULT '',
  "stone_model" TEXT DEFAULT '', "stone_duration" INT DEFAULT 0, "daily_consume" INT DEFAULT 0);
INSERT INTO "w_guild" ("id","member_max","honer_max","money_max","need_honor","need_money","stone_icon","stone_model",
  "stone_duration","daily_consume") VALUES
(1,20,1000,10000,0,0,'1','GuildStone',3600,100), (2,30,2000,20000,500,5000,'2','GuildStone',3600,200);
CREATE TABLE "w_guild_auth" (
  "id" INT DEFAULT 0, "applylist" INT DEFAULT 0, "promote" INT DEFAULT 0, "kick" INT DEFAULT 0,
  "demote" INT DEFAULT 0, "desc" INT DEFAULT 0, "leave" INT DEFAULT 0, "transfer" INT DEFAULT 0,
  "name" TEXT DEFAULT '');
INSERT INTO "w_guild_auth" ("id","applylist","promote","kick","demote","desc","leave","transfer","name") VALUES
(1,1,1,1,1,1,0,1,'帮主'), (2,1,0,1,0,1,1,0,'副帮主'), (3,0,0,0,0,0,1,0,'帮众');
CREATE TABLE "w_guild_building_type" (
  "id" INT DEFAULT 0, "keyname" TEXT DEFAULT '', "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '',
  "icon" TEXT DEFAULT '');
INSERT INTO "w_guild_building_type" ("id","keyname","name","desc","icon") VALUES
(1,'stone','帮派石','帮派的根本。','1'), (2,'buff','战鼓','提升光环等级上限。','2'), (3,'guard','守卫','守护帮派石。','3'),
(4,'skill','书院','学习帮派技能。','4');
CREATE TABLE "w_guild_building" (
  "id" INT DEFAULT 0, "name" TEXT DEFAULT '', "desc" TEXT DEFAULT '', "type" INT DEFAULT 0,
  "level" INT DEFAULT 0, "up_need_guild_level" INT DEFAULT 0, "up_need_honer" INT DEFAULT 0,
  "up_need_money" INT DEFAULT 0);
INSERT INTO "w_guild_building" ("id","name","type","level","up_need_guild_level","up_need_honer","up_need_money") VALUES
(101,'帮派石',1,1,1,0,0), (102,'帮派石',1,2,2,500,5000), (201,'战鼓',2,1,1,0,0), (202,'战鼓',2,2,2,500,5000);
CREATE TABLE "w_guild_aura" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "level" INT DEFAULT 0, "attr_type" INT DEFAULT 0,
  "attr_value" INT DEFAULT 0, "need_building_level" INT DEFAULT 0, "need_shengwang" INT DEFAULT 0,
  "need_money" INT DEFAULT 0, "index" INT DEFAULT 0);
INSERT INTO "w_guild_aura" ("id","level","attr_type","attr_value","need_building_level","need_shengwang","need_money","index") VALUES
(1,1,16,10,1,100,1000,1), (2,1,12,10,1,100,1000,2), (3,1,8,100,1,100,1000,3), (4,1,710,10,1,100,1000,4);
CREATE TABLE "w_guild_zhangu_level" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "lv_max_1" INT DEFAULT 0, "lv_max_2" INT DEFAULT 0,
  "lv_max_3" INT DEFAULT 0, "lv_max_4" INT DEFAULT 0);
INSERT INTO "w_guild_zhangu_level" ("id","lv_max_1","lv_max_2","lv_max_3","lv_max_4") VALUES (1,1,1,1,1), (2,2,2,2,2);

-- Dojo (PvP on level 803) and arena; awards are loot ids.
CREATE TABLE "w_dojo" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "name" TEXT DEFAULT '', "level_id" INT DEFAULT 0,
  "lv_min" INT DEFAULT 0, "lv_max" INT DEFAULT 0, "need_role_cnt" INT DEFAULT 0, "open_time" TEXT DEFAULT '',
  "duration" INT DEFAULT 0, "round_time" INT DEFAULT 0, "desc" TEXT DEFAULT '');
INSERT INTO "w_dojo" ("id","name","level_id","lv_min","lv_max","need_role_cnt","open_time","duration","round_time","desc") VALUES
(1,'新手道场',803,1,30,2,'20:00',1800,180,'30级以下。'), (2,'高手道场',803,31,99,2,'21:00',1800,180,'31级以上。');
CREATE TABLE "w_dojo_award" (
  "id" INT DEFAULT 0, "tag" TEXT DEFAULT '', "dojo" INT DEFAULT 0, "rank" INT DEFAULT 0,
  "medal" INT DEFAULT 0, "items" TEXT DEFAULT '');
INSERT INTO "w_dojo_award" ("id","dojo","rank","medal","items") VALUES
(1,1,1,30,'3001;1'), (2,1,2,20,'3002;2'), (3,2,1,50,'2001;1');
CREATE TABLE "w_arena_join" (
  "id" INT DEFAULT 0, "level_min" INT DEFAULT 0, "level_max" INT DEFAULT 0, "coin_join" INT DEFAULT 0,
  "coin_award" INT DEFAULT 0);
INSERT INTO "w_arena_join" ("id","level_min","level_max","coin_join","coin_award") VALUES (1,1,30,100,300), (2,31,99,200,600);
CREATE TABLE "w_arena_champion_award" (
  "id" INT DEFAULT 0, "loot_id" INT DEFAULT 0);
INSERT INTO "w_arena_champion_award" ("id","loot_id") VALUES (1,2);
CREATE TABLE "w_arena_rank_award" (
  "id" INT DEFAULT 0, "loot_id_wincount" INT DEFAULT 0, "loot_id_winstreak" INT DEFAULT 0);
INSERT INTO "w_arena_rank_award" ("id","loot_id_wincount","loot_id_winstreak") VALUES (1,2,2), (2,2,1);
CREATE TABLE "w_arena_wincount_award" (
  "id" INT DEFAULT 0, "loot_id" INT DEFAULT 0);
INSERT INTO "w_arena_wincount_award" ("id","loot_id") VALUES (3,1), (10,2);
CREATE TABLE "w_arena_winstreak_award" (
  "id" INT DEFAULT 0, "loot_id" INT DEFAULT 0);
INSERT INTO "w_arena_winstreak_award" ("id","loot_id") VALUES (3,1), (5,2);
-- Level spawning: 400900 the fence that level 802's spawn data (Resources/LevelEditor/SpawnData/802_Data) puts up.
INSERT INTO "w_npc" ("id","name","show_name","desc","camp","category","level","model") VALUES
(400900,'木栅栏',0,'挡路的木栅栏。',0,60,1,'ZhuMei');
