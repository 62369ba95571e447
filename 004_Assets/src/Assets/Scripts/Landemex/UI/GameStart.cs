/*
 * Wires up the game start window: once base setup has run, initUI finds the start button, an item
 * object, five hero buttons and three skill buttons by their paths under window, and then
 * MakeButton attaches one click handler to each button.
 */
using WelvaBex.Managers.UI;
using Cafe;
using Cafe.Model;
using UnityEngine.UI;
using UnityEngine;

namespace Landemex.UI
{
    public class GameStart : UIBaseWindow
    {
        private Button start;
        private GameObject item;
        private Button hero1, hero2, hero3, hero4, hero5;
        private Button skill1,skill2,skill3;

        public GameStart()
        {
        }

        public override void InitWindow()
        {
            base.InitWindow();
        }

        override protected void initUI()
        {
            // Runs the base setup before any lookup below reads window.
            base.initUI();

            // These paths are tied to the window's hierarchy, so renaming or moving a child there
            // means changing the matching string here.
            start = window.GetObjByPath("Center/Right/start").GetComponent<Button>();
            item = window.GetObjByPath("Center/Right/item").gameObject;

            hero1 = window.GetObjByPath("Left/bt1/base/hero1").GetComponent<Button>();
            hero2 = window.GetObjByPath("Left/bt2/base/hero2").GetComponent<Button>();
            hero3 = window.GetObjByPath("Left/bt3/base/hero3").GetComponent<Button>();
            hero4 = window.GetObjByPath("Left/bt4/base/hero4").GetComponent<Button>();
            hero5 = window.GetObjByPath("Left/bt5/base/hero5").GetComponent<Button>();

            skill1 = window.GetObjByPath("Center/Left/Play/skill1").GetComponent<Button>();
            skill2 = window.GetObjByPath("Center/Left/Play/skill2").GetComponent<Button>();
            skill3 = window.GetObjByPath("Center/Left/Play/skill3").GetComponent<Button>();

            // Called last, after every field is assigned, because MakeButton reads all nine
            // buttons.
            MakeButton();
        }

        /// <summary>
        /// Adds listeners without removing earlier ones, so running it twice would make each click
        /// fire its handler twice.
        /// </summary>
        private void MakeButton()
        {
            start.onClick.AddListener(StartClick);
            hero1.onClick.AddListener(Hero1Click);
            hero2.onClick.AddListener(Hero2Click);
            hero3.onClick.AddListener(Hero3Click);
            hero4.onClick.AddListener(Hero4Click);
            hero5.onClick.AddListener(Hero5Click);
            skill1.onClick.AddListener(Skill1Click);
            skill2.onClick.AddListener(Skill2Click);
            skill3.onClick.AddListener(Skill3Click);
        }

        private void StartClick()
        {
        }

        private void Hero1Click()
        {
        }

        private void Hero2Click()
        {
        }

        private void Hero3Click()
        {
        }

        private void Hero4Click()
        {
        }

        private void Hero5Click()
        {
        }

        private void Skill1Click()
        {
        }

        private void Skill2Click()
        {
        }

        private void Skill3Click()
        {
        }
    }
}
