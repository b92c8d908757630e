/*
 * Runs the main MDI window: on load it gets connection settings through Gds, opens a shared OleDb
 * connection, shows the login dialog, prepares the schema, then enables menus by data and user
 * role. The static fields GUser, GGlava, GDostup and Gds, and the ReadMenu* item references, are
 * shared state that other forms can reach. Menu handlers either show a modal dialog that is
 * disposed afterwards, or open an MDI child and disable their own menu items; nothing in this form
 * enables those items again. Load order matters: connection before login, and login before
 * TestLock and TestCountSprav, which both read GUser.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using CYVANO;
namespace RR
{
    public class FStart : Form
    {
        /// <summary>
        /// ClUser
        /// </summary>
        public static ClUser GUser = new ClUser();
        /// <summary>
        /// Информация о главе
        /// </summary>
        public static ClGlava GGlava = new ClGlava();
        /// <summary>
        /// тесущий culture
        /// </summary>
        public static System.Globalization.CultureInfo GCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        /// <summary>
        /// ClDostup
        /// </summary>
        public static ClDostup GDostup = new ClDostup();
        /// <summary>
        /// ClDs
        /// </summary>
        public static ClDs Gds = new ClDs();

        private System.Windows.Forms.MenuStrip SysMenu;
        private System.Windows.Forms.ToolStripMenuItem NSI;
        private System.Windows.Forms.ToolStripMenuItem SprDol;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem Kazna_uved;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel LBnameprog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ErrorProvider ep;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem загрузкаСправочниковИзМФРФToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem определитьПутьКБазеToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem просмотрСправочникаЛицевыхСчетовToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem сводныйОтчетToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem отчетОХодеФинансированияБПToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem списокРРToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem вводСправочникаЛицевыхСчетовToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miSpravki;
        private System.Windows.Forms.ToolStripMenuItem miSpravki_5;
        private System.Windows.Forms.ToolStripMenuItem miSpravki_9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem создатьНовуюБазуДанныхинформToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem текущиеНастройкиБДToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem сводныйОтчетПоДопФинансированиюToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem отчетОХодеФинансированияВРазрезеБКToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem объединениеБазДанныхToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem типСервераToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem бухОтчетыToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem карточкаУчетаЛБОToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem оборотнаяВедомостьToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dopBK_TSMI;
        private System.Windows.Forms.ToolStripMenuItem mn_PED;
        private System.Windows.Forms.ToolStripMenuItem контактнаяИнформацияToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem miSpravki_14;
        private System.Windows.Forms.ToolStripMenuItem субъектБюджетногоЛанированияToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: eight top-level menus, a status strip whose LBnameprog label is handed
        /// to child forms, and IsMdiContainer so document windows open inside this form; only
        /// Appendix 9 and the accounting reports menu are hidden here, and FStart_Load hides the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SysMenu = new System.Windows.Forms.MenuStrip();
            this.miSpravki = new System.Windows.Forms.ToolStripMenuItem();
            this.miSpravki_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.miSpravki_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.miSpravki_14 = new System.Windows.Forms.ToolStripMenuItem();
            this.mn_PED = new System.Windows.Forms.ToolStripMenuItem();
            this.Kazna_uved = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.сводныйОтчетToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.отчетОХодеФинансированияБПToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.списокРРToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.текущиеНастройкиБДToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.определитьПутьКБазеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.создатьНовуюБазуДанныхинформToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.объединениеБазДанныхToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.типСервераToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.контактнаяИнформацияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NSI = new System.Windows.Forms.ToolStripMenuItem();
            this.SprDol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.загрузкаСправочниковИзМФРФToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dopBK_TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.субъектБюджетногоЛанированияToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.бухОтчетыToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.карточкаУчетаЛБОToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.оборотнаяВедомостьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.LBnameprog = new System.Windows.Forms.ToolStripStatusLabel();
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            this.SysMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // SysMenu
            // 
            this.SysMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.SysMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSpravki,
            this.Kazna_uved,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem7,
            this.toolStripMenuItem6,
            this.NSI,
            this.бухОтчетыToolStripMenuItem});
            this.SysMenu.Location = new System.Drawing.Point(0, 0);
            this.SysMenu.Name = "SysMenu";
            this.SysMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.SysMenu.Size = new System.Drawing.Size(1002, 24);
            this.SysMenu.TabIndex = 0;
            this.SysMenu.Text = "menuStrip1";
            // 
            // miSpravki
            // 
            this.miSpravki.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSpravki_5,
            this.miSpravki_9,
            this.miSpravki_14,
            this.mn_PED});
            this.miSpravki.Name = "miSpravki";
            this.miSpravki.Size = new System.Drawing.Size(127, 20);
            this.miSpravki.Text = "Учет изменений ФБ";
            // 
            // miSpravki_5
            // 
            this.miSpravki_5.Name = "miSpravki_5";
            this.miSpravki_5.Size = new System.Drawing.Size(186, 22);
            this.miSpravki_5.Text = "Приложение № 5";
            this.miSpravki_5.Click += new System.EventHandler(this.miSpravki_5_Click);
            // 
            // miSpravki_9
            // 
            this.miSpravki_9.Name = "miSpravki_9";
            this.miSpravki_9.Size = new System.Drawing.Size(186, 22);
            this.miSpravki_9.Text = "Приложение № 9";
            this.miSpravki_9.Visible = false;
            this.miSpravki_9.Click += new System.EventHandler(this.miSpravki_9_Click);
            // 
            // miSpravki_14
            // 
            this.miSpravki_14.Name = "miSpravki_14";
            this.miSpravki_14.Size = new System.Drawing.Size(186, 22);
            this.miSpravki_14.Text = "Приложение № 14";
            this.miSpravki_14.Click += new System.EventHandler(this.miSpravki_14_Click);
            // 
            // mn_PED
            // 
            this.mn_PED.Name = "mn_PED";
            this.mn_PED.Size = new System.Drawing.Size(186, 22);
            this.mn_PED.Text = "Формирование ПЭД";
            this.mn_PED.Click += new System.EventHandler(this.mn_PED_Click);
            // 
            // Kazna_uved
            // 
            this.Kazna_uved.Name = "Kazna_uved";
            this.Kazna_uved.Size = new System.Drawing.Size(171, 20);
            this.Kazna_uved.Text = "Казначейские уведомления";
            this.Kazna_uved.Click += new System.EventHandler(this.Kazna_uved_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(146, 20);
            this.toolStripMenuItem4.Text = "Расходные расписания";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(195, 20);
            this.toolStripMenuItem5.Text = "Реестры расходных расписаний";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.сводныйОтчетToolStripMenuItem,
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem,
            this.отчетОХодеФинансированияБПToolStripMenuItem,
            this.списокРРToolStripMenuItem,
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem});
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(60, 20);
            this.toolStripMenuItem7.Text = "Отчеты";
            // 
            // сводныйОтчетToolStripMenuItem
            // 
            this.сводныйОтчетToolStripMenuItem.Name = "сводныйОтчетToolStripMenuItem";
            this.сводныйОтчетToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
            this.сводныйОтчетToolStripMenuItem.Text = "Сводный отчет";
            this.сводныйОтчетToolStripMenuItem.Click += new System.EventHandler(this.сводныйОтчетToolStripMenuItem_Click);
            // 
            // сводныйОтчетПоДопФинансированиюToolStripMenuItem
            // 
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem.Name = "сводныйОтчетПоДопФинансированиюToolStripMenuItem";
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem.Text = "Сводный отчет по доп. финансированию";
            this.сводныйОтчетПоДопФинансированиюToolStripMenuItem.Click += new System.EventHandler(this.сводныйОтчетПоДопФинансированиюToolStripMenuItem_Click);
            // 
            // отчетОХодеФинансированияБПToolStripMenuItem
            // 
            this.отчетОХодеФинансированияБПToolStripMenuItem.Name = "отчетОХодеФинансированияБПToolStripMenuItem";
            this.отчетОХодеФинансированияБПToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
            this.отчетОХодеФинансированияБПToolStripMenuItem.Text = "Отчет о ходе финансирования БП";
            this.отчетОХодеФинансированияБПToolStripMenuItem.Click += new System.EventHandler(this.отчетОХодеФинансированияБПToolStripMenuItem_Click);
            // 
            // списокРРToolStripMenuItem
            // 
            this.списокРРToolStripMenuItem.Name = "списокРРToolStripMenuItem";
            this.списокРРToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
            this.списокРРToolStripMenuItem.Text = "Список РР";
            this.списокРРToolStripMenuItem.Click += new System.EventHandler(this.списокРРToolStripMenuItem_Click);
            // 
            // отчетОХодеФинансированияВРазрезеБКToolStripMenuItem
            // 
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem.Name = "отчетОХодеФинансированияВРазрезеБКToolStripMenuItem";
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem.Size = new System.Drawing.Size(312, 22);
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem.Text = "Отчет о ходе финансирования в разрезе БК";
            this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem.Click += new System.EventHandler(this.отчетОХодеФинансированияВРазрезеБКToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.текущиеНастройкиБДToolStripMenuItem,
            this.toolStripSeparator5,
            this.определитьПутьКБазеToolStripMenuItem,
            this.toolStripSeparator4,
            this.создатьНовуюБазуДанныхинформToolStripMenuItem,
            this.toolStripSeparator6,
            this.объединениеБазДанныхToolStripMenuItem,
            this.toolStripMenuItem10,
            this.типСервераToolStripMenuItem,
            this.toolStripSeparator7,
            this.контактнаяИнформацияToolStripMenuItem});
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(59, 20);
            this.toolStripMenuItem6.Text = "Сервис";
            // 
            // текущиеНастройкиБДToolStripMenuItem
            // 
            this.текущиеНастройкиБДToolStripMenuItem.Name = "текущиеНастройкиБДToolStripMenuItem";
            this.текущиеНастройкиБДToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.текущиеНастройкиБДToolStripMenuItem.Text = "Настройки";
            this.текущиеНастройкиБДToolStripMenuItem.Click += new System.EventHandler(this.текущиеНастройкиБДToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(259, 6);
            // 
            // определитьПутьКБазеToolStripMenuItem
            // 
            this.определитьПутьКБазеToolStripMenuItem.Name = "определитьПутьКБазеToolStripMenuItem";
            this.определитьПутьКБазеToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.определитьПутьКБазеToolStripMenuItem.Text = "Указать путь к файлу базы данных";
            this.определитьПутьКБазеToolStripMenuItem.Click += new System.EventHandler(this.определитьПутьКБазеToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(259, 6);
            // 
            // создатьНовуюБазуДанныхинформToolStripMenuItem
            // 
            this.создатьНовуюБазуДанныхинформToolStripMenuItem.Name = "создатьНовуюБазуДанныхинформToolStripMenuItem";
            this.создатьНовуюБазуДанныхинформToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.создатьНовуюБазуДанныхинформToolStripMenuItem.Text = "Создать новую базу данных";
            this.создатьНовуюБазуДанныхинформToolStripMenuItem.Click += new System.EventHandler(this.создатьНовуюБазуДанныхинформToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(259, 6);
            // 
            // объединениеБазДанныхToolStripMenuItem
            // 
            this.объединениеБазДанныхToolStripMenuItem.Name = "объединениеБазДанныхToolStripMenuItem";
            this.объединениеБазДанныхToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.объединениеБазДанныхToolStripMenuItem.Text = "Объединение баз данных";
            this.объединениеБазДанныхToolStripMenuItem.Click += new System.EventHandler(this.объединениеБазДанныхToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(259, 6);
            // 
            // типСервераToolStripMenuItem
            // 
            this.типСервераToolStripMenuItem.Name = "типСервераToolStripMenuItem";
            this.типСервераToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.типСервераToolStripMenuItem.Text = "Тип информации";
            this.типСервераToolStripMenuItem.Click += new System.EventHandler(this.типСервераToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(259, 6);
            // 
            // контактнаяИнформацияToolStripMenuItem
            // 
            this.контактнаяИнформацияToolStripMenuItem.Name = "контактнаяИнформацияToolStripMenuItem";
            this.контактнаяИнформацияToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.контактнаяИнформацияToolStripMenuItem.Text = "Контактная информация";
            this.контактнаяИнформацияToolStripMenuItem.Click += new System.EventHandler(this.контактнаяИнформацияToolStripMenuItem_Click);
            // 
            // NSI
            // 
            this.NSI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SprDol,
            this.toolStripSeparator1,
            this.загрузкаСправочниковИзМФРФToolStripMenuItem,
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem,
            this.toolStripSeparator2,
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripSeparator3,
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem,
            this.dopBK_TSMI,
            this.toolStripSeparator8,
            this.субъектБюджетногоЛанированияToolStripMenuItem});
            this.NSI.Name = "NSI";
            this.NSI.Size = new System.Drawing.Size(45, 20);
            this.NSI.Text = "НСИ";
            // 
            // SprDol
            // 
            this.SprDol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.SprDol.Name = "SprDol";
            this.SprDol.Size = new System.Drawing.Size(335, 22);
            this.SprDol.Text = "Ведение локальных справочников";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(227, 22);
            this.toolStripMenuItem1.Text = "Справочник должностей";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(227, 22);
            this.toolStripMenuItem2.Text = "Справочник сотрудников";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(227, 22);
            this.toolStripMenuItem3.Text = "Справочник пользователей";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(332, 6);
            // 
            // загрузкаСправочниковИзМФРФToolStripMenuItem
            // 
            this.загрузкаСправочниковИзМФРФToolStripMenuItem.Name = "загрузкаСправочниковИзМФРФToolStripMenuItem";
            this.загрузкаСправочниковИзМФРФToolStripMenuItem.Size = new System.Drawing.Size(335, 22);
            this.загрузкаСправочниковИзМФРФToolStripMenuItem.Text = "Загрузка справочников из МФ РФ";
            this.загрузкаСправочниковИзМФРФToolStripMenuItem.Click += new System.EventHandler(this.загрузкаСправочниковИзМФРФToolStripMenuItem_Click);
            // 
            // загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem
            // 
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Name = "загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem";
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Size = new System.Drawing.Size(335, 22);
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Text = "Загрузка справочников полученных через СЭД";
            this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Click += new System.EventHandler(this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(332, 6);
            // 
            // просмотрСправочникаЛицевыхСчетовToolStripMenuItem
            // 
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Name = "просмотрСправочникаЛицевыхСчетовToolStripMenuItem";
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Size = new System.Drawing.Size(335, 22);
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Text = "Просмотр справочника лицевых счетов";
            this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Click += new System.EventHandler(this.просмотрСправочникаЛицевыхСчетовToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(335, 22);
            this.toolStripMenuItem8.Text = "Просмотр справочника бюджетополучателей";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(335, 22);
            this.toolStripMenuItem9.Text = "Просмотр справочника ТОФКов";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(332, 6);
            // 
            // вводСправочникаЛицевыхСчетовToolStripMenuItem
            // 
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem.Name = "вводСправочникаЛицевыхСчетовToolStripMenuItem";
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem.Size = new System.Drawing.Size(335, 22);
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem.Text = "Ввод справочника лицевых счетов";
            this.вводСправочникаЛицевыхСчетовToolStripMenuItem.Click += new System.EventHandler(this.вводСправочникаЛицевыхСчетовToolStripMenuItem_Click);
            // 
            // dopBK_TSMI
            // 
            this.dopBK_TSMI.Name = "dopBK_TSMI";
            this.dopBK_TSMI.Size = new System.Drawing.Size(335, 22);
            this.dopBK_TSMI.Text = "Дополнительные сочетания БК";
            this.dopBK_TSMI.Click += new System.EventHandler(this.dopBK_TSMI_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(332, 6);
            // 
            // субъектБюджетногоЛанированияToolStripMenuItem
            // 
            this.субъектБюджетногоЛанированияToolStripMenuItem.Name = "субъектБюджетногоЛанированияToolStripMenuItem";
            this.субъектБюджетногоЛанированияToolStripMenuItem.Size = new System.Drawing.Size(335, 22);
            this.субъектБюджетногоЛанированияToolStripMenuItem.Text = "Субъект бюджетного планирования";
            this.субъектБюджетногоЛанированияToolStripMenuItem.Click += new System.EventHandler(this.субъектБюджетногоЛанированияToolStripMenuItem_Click);
            // 
            // бухОтчетыToolStripMenuItem
            // 
            this.бухОтчетыToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.карточкаУчетаЛБОToolStripMenuItem,
            this.оборотнаяВедомостьToolStripMenuItem});
            this.бухОтчетыToolStripMenuItem.Name = "бухОтчетыToolStripMenuItem";
            this.бухОтчетыToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.бухОтчетыToolStripMenuItem.Text = "Бух. отчеты";
            this.бухОтчетыToolStripMenuItem.Visible = false;
            // 
            // карточкаУчетаЛБОToolStripMenuItem
            // 
            this.карточкаУчетаЛБОToolStripMenuItem.Name = "карточкаУчетаЛБОToolStripMenuItem";
            this.карточкаУчетаЛБОToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.карточкаУчетаЛБОToolStripMenuItem.Text = "Карточка учета ЛБО";
            this.карточкаУчетаЛБОToolStripMenuItem.Click += new System.EventHandler(this.карточкаУчетаЛБОToolStripMenuItem_Click);
            // 
            // оборотнаяВедомостьToolStripMenuItem
            // 
            this.оборотнаяВедомостьToolStripMenuItem.Name = "оборотнаяВедомостьToolStripMenuItem";
            this.оборотнаяВедомостьToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.оборотнаяВедомостьToolStripMenuItem.Text = "Оборотная ведомость";
            this.оборотнаяВедомостьToolStripMenuItem.Click += new System.EventHandler(this.оборотнаяВедомостьToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.LBnameprog});
            this.statusStrip1.Location = new System.Drawing.Point(0, 626);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1002, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel1.Text = "Версия от 16.06.2014г.";
            // 
            // LBnameprog
            // 
            this.LBnameprog.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.LBnameprog.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.LBnameprog.ForeColor = System.Drawing.Color.Maroon;
            this.LBnameprog.Margin = new System.Windows.Forms.Padding(20, 3, 0, 2);
            this.LBnameprog.Name = "LBnameprog";
            this.LBnameprog.Size = new System.Drawing.Size(4, 17);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // FStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1002, 648);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.SysMenu);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.SysMenu;
            this.Name = "FStart";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FStart_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FStart_FormClosing);
            this.SysMenu.ResumeLayout(false);
            this.SysMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public FStart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ReadMenu* references stay null until FStart_Load assigns them, so code that uses
        /// them must run after the main form has loaded.
        /// </summary>
        public static string CaptionText;
        public static ToolStripMenuItem ReadMenuKU;
        public static ToolStripMenuItem ReadMenuRR;
        public static ToolStripMenuItem ReadMenuRRR;
        public static ToolStripMenuItem ReadPuthBaza;
        public static ToolStripMenuItem ReadMenuSpravki;

        private void FStart_Load(object sender, EventArgs e)
        {
            // Hides and shows items before the connection step, so the menu state holds even when
            // the method returns early after a cancelled path change.
            toolStripMenuItem4.Visible = false;
            toolStripMenuItem5.Visible = false;
            toolStripMenuItem7.Visible = false;
            загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Visible = false;
            просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Visible = false;
            вводСправочникаЛицевыхСчетовToolStripMenuItem.Visible = false;
            toolStripMenuItem8.Visible = false;
            toolStripMenuItem9.Visible = false;
            toolStripSeparator2.Visible = false;
            toolStripSeparator3.Visible = false;
            this.miSpravki.Visible = true;
            объединениеБазДанныхToolStripMenuItem.Visible = false;
            toolStripSeparator6.Visible = false;
            this.dopBK_TSMI.Visible = true;

            // When _Priz_Load_Connect is 1, which only the path menu sets here, and LoadConnect
            // leaves _Code_return at -1, the code is reset to 0 and the method returns, so the
            // session keeps its current connection; with any other flag, -1 ends the process.
            Gds.LoadConnect();
            if (Gds._Priz_Load_Connect == 1)
            {
                if (Gds._Code_return == -1)
                {
                    Gds._Code_return = 0;
                    return;
                }
            }
            if (Gds._Code_return == -1) System.Environment.Exit(0);

            // The connection is stored both in OleCon2007, which FormClosing closes, and in
            // Gds._OleCon2007, which the schema check, CtrlSBP and SaveSBP use; TestLock and
            // TestCountSprav open their own short-lived connections from the same string.
            if (OleCon2007 != null) OleCon2007.Dispose();
            OleCon2007 = new OleDbConnection(Gds._ConnectStr);
            OleCon2007.Open();
            Gds._OleCon2007 = OleCon2007;

            if (Gds._Code_return == -1)
            {
                System.Environment.Exit(0);
            }

            // The ErrorProvider is handed over and _Code_return cleared before the login dialog
            // runs; cancelling the login ends the process at once.
            GUser._ER = ep;
            Gds._Code_return = 0;
            using (Form F02 = new F01UserLogin())
            {
                F02.ShowDialog();
                if (F02.DialogResult == DialogResult.Cancel)
                {
                    System.Environment.Exit(0);
                }
            }

            // The whole table is filled only to read its column list; if CODE_SBP is missing it is
            // added as VARCHAR(3), which must happen before CtrlSBP or SaveSBP read or write that
            // column.
            string C_Stroka = "SELECT * FROM SPR_GLAVA_MAIN";
            OleDbCommand com = new OleDbCommand(C_Stroka, Gds._OleCon2007);
            OleDbDataAdapter da = new OleDbDataAdapter(com);
            DataSet ds = new DataSet();
            da.Fill(ds, "SPR_GLAVA_MAIN");
            DataTable d1 = ds.Tables["SPR_GLAVA_MAIN"];
            if (!d1.Columns.Contains("CODE_SBP"))
            {
                C_Stroka = "ALTER TABLE SPR_GLAVA_MAIN ADD COLUMN CODE_SBP VARCHAR(3)";
                com = new OleDbCommand(C_Stroka, Gds._OleCon2007);
                com.ExecuteNonQuery();
            }

            // TestLock needs the user id set by the login dialog. CaptionForm reads GGlava's code
            // and name, so it runs after GGlava.ZagrGlava.
            TestLock();
            GDostup.LoadMin();
            GGlava.ZagrGlava();
            SprBD.Add_Table_RELATION_DEP();
            SprBD.Add_Table_SPRAVKA_9_ROW_IST();
            SprBD.Add_Table_KLK_GPRG();
            SprBD.Add_Table_KLK_SBP();
            SprBD.Add_Table_SPRAVKA_14_INFO();

            // Sets the enabled state of the menus from table counts and the user's id and access
            // code.
            TestCountSprav();
            CaptionForm();
            ReadMenuKU = Kazna_uved;
            ReadMenuRR = toolStripMenuItem4;
            ReadMenuRRR = toolStripMenuItem5;
            ReadPuthBaza = определитьПутьКБазеToolStripMenuItem;
            ReadMenuSpravki = miSpravki;


            // Repeats the visibility settings from the start of the method after all loading calls
            // have run.
            toolStripMenuItem4.Visible = false;
            toolStripMenuItem5.Visible = false;
            toolStripMenuItem7.Visible = false;
            загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Visible = false;
            просмотрСправочникаЛицевыхСчетовToolStripMenuItem.Visible = false;
            вводСправочникаЛицевыхСчетовToolStripMenuItem.Visible = false;
            toolStripMenuItem8.Visible = false;
            toolStripMenuItem9.Visible = false;
            toolStripSeparator2.Visible = false;
            toolStripSeparator3.Visible = false;
            this.miSpravki.Visible = true;
            объединениеБазДанныхToolStripMenuItem.Visible = false;
            toolStripSeparator6.Visible = false;
            this.dopBK_TSMI.Visible = true;


            // Deletes the per-user FastReport.config under LocalApplicationData\FastReport, if it
            // exists, on every load, including reloads from the path menu.
            string dir = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            dir += "\\FastReport\\FastReport.config";
            if (File.Exists(dir))
            {
                File.Delete(dir);
            }
            TypeServer.GetTypeServer();
            // Fills the shared lists once here; the Appendix 9 and 14 handlers call FillListSpr
            // again before opening their forms.
            CollectionSpr.FillListSpr();
            Realationship.Load();
        }


        /// <summary>
        /// Modal dialogs are not disposed when they close, so each one is wrapped in using and
        /// disposed after ShowDialog returns.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr01Dolg())
            {
                F.ShowDialog();
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr03Login())
            {
                F.ShowDialog();
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // ShowDialog throws if the form is already visible, so the form is hidden first in
            // case its constructor showed it.
            using (Form F = new Spr02User())
            {
                F.Visible = false;
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Disables the path item before showing the loader dialog, and nothing here enables it
        /// again afterwards.
        /// </summary>
        private void Zagr_Click(object sender, EventArgs e)
        {
            определитьПутьКБазеToolStripMenuItem.Enabled = false;
            using (Form F = new U01LoadKUtext())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a modeless MDI child, so there is no using block. The three document menus and the
        /// path item are disabled so only one such window is open at a time and the database path
        /// cannot change while it is open. The child gets LBnameprog to write into.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem5.Enabled = false;
            this.toolStripMenuItem4.Enabled = false;
            this.Kazna_uved.Enabled = false;
            определитьПутьКБазеToolStripMenuItem.Enabled = false;
            this.LBnameprog.Text = "Расходные расписания";
            Form F = new R01LookRu(LBnameprog);
            F.MdiParent = this;
            F.Show();
            F.WindowState = FormWindowState.Maximized;
            F.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        /// <summary>
        /// Sizes the active child to the client area less 5 and 50 pixels; for the default 1002x648
        /// client that gives 997x598.
        /// </summary>
        private void FStart_Resize(object sender, EventArgs e)
        {
            if (this.MdiChildren.Length != 0)
            {
                this.ActiveMdiChild.Width = this.ClientSize.Width - 5;
                this.ActiveMdiChild.Height = this.ClientSize.Height - 50;
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItem5.Enabled = false;
            this.toolStripMenuItem4.Enabled = false;
            this.Kazna_uved.Enabled = false;
            определитьПутьКБазеToolStripMenuItem.Enabled = false;
            this.LBnameprog.Text = "Реестры расходных расписаний";
            Form F = new RRR01LookRu(LBnameprog);
            F.MdiParent = this;
            F.Show();
            F.WindowState = FormWindowState.Maximized;
            F.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        /// <summary>
        /// After the import dialog closes, the SED import item is enabled, the caption is rebuilt
        /// from GGlava, and CollectionSpr.IsFull is cleared.
        /// </summary>
        private void загрузкаСправочниковИзМФРФToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr01LoadSpr())
            {
                F.ShowDialog();
                this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Enabled = true;
                CaptionForm();
                CollectionSpr.IsFull = false;
            }
        }

        /// <summary>
        /// Runs TestCountSprav again so the menu states follow the row counts left by the import.
        /// </summary>
        private void загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr01LoadSprCED1())
            {
                F.ShowDialog();
            }
            TestCountSprav();
        }

        /// <summary>
        /// Setting the flag to 1 lets FStart_Load return quietly if the connection dialog is
        /// cancelled; otherwise the whole load runs again, including a new connection, a new login,
        /// the schema check and the menu setup.
        /// </summary>
        private void определитьПутьКБазеToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Gds._Priz_Load_Connect = 1;
            FStart_Load(sender, e);
        }

        private void просмотрСправочникаЛицевыхСчетовToolStripMenuItem_Click(object sender, EventArgs e)
        {
             using (Form F = new Spr04Budget(0))
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Releases any RR_INFO and KU_INFO rows still marked locked by the current user id. For
        /// _Id_user 7, both updates end in "Where ID_USER_LOCK = 7" and set the lock to 0 and
        /// Date_Lock to Null. Both statements share one connection.
        /// </summary>
        private void TestLock()
        {
            string C_Stroka = " UPdate RR_INFO ";
            C_Stroka += " Set ID_USER_LOCK = 0, ";
            C_Stroka += " Date_Lock = Null ";
            C_Stroka += "  Where ID_USER_LOCK = " + GUser._Id_user;


            using (OleDbConnection conn = new OleDbConnection(Gds._ConnectStr))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(C_Stroka, conn))
                {
                    cmd.ExecuteNonQuery();
                }

                C_Stroka = " UPdate KU_INFO ";
                C_Stroka += " Set ID_USER_LOCK = 0, ";
                C_Stroka += " Date_Lock = Null ";
                C_Stroka += "  Where ID_USER_LOCK = " + GUser._Id_user;


                using (OleDbCommand cmd = new OleDbCommand(C_Stroka, conn))
                {
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
        }

        private void отчетОХодеФинансированияБПToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_BP())
            {
                F.ShowDialog();
            }
        }

        private void списокРРToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_List_RR())
            {
                F.ShowDialog();
            }
        }

        private void сводныйОтчетToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_SVD())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Follows the same pattern as the spending schedule window: the three document menus and
        /// the path item are disabled while this MDI child is open.
        /// </summary>
        private void Kazna_uved_Click(object sender, EventArgs e)
        {
            this.Kazna_uved.Enabled = false;
            this.toolStripMenuItem4.Enabled = false;
            this.toolStripMenuItem5.Enabled = false;
            определитьПутьКБазеToolStripMenuItem.Enabled = false;
            this.LBnameprog.Text = "Казначейские уведомления";
            Form F = new U02LookKu(LBnameprog);
            F.MdiParent = this;
            F.Show();
            F.WindowState = FormWindowState.Maximized;
            F.FormBorderStyle = FormBorderStyle.FixedDialog;
        }

        
        /// <summary>
        /// If KLK_Glava is empty, the SED import item is disabled. If Spr_Glava_main is empty, the
        /// notices, reports, both schedule menus and the appendix menu are disabled. Otherwise they
        /// are enabled only for a non-zero user id. User id 0 always gets a warning and the same
        /// items disabled, whatever the counts. The users dictionary item is enabled only when
        /// _Code_acces is 0.
        /// </summary>
        private void TestCountSprav()
        {
            String C_Stroka;
            int NN = 0;
            C_Stroka = " Select count(*) From KLK_Glava ";
            using (OleDbConnection conn = new OleDbConnection(Gds._ConnectStr))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(C_Stroka, conn))
                {
                    NN = Convert.ToInt32(cmd.ExecuteScalar());
                    if (NN == 0) this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Enabled = false; else this.загрузкаСправочниковПолученныхЧерезСЭДToolStripMenuItem.Enabled = true;
                }

                int N3 = 0;
                C_Stroka = " Select count(*) From Spr_Glava_main ";
                using (OleDbCommand cmd = new OleDbCommand(C_Stroka, conn))
                {
                    N3 = Convert.ToInt32(cmd.ExecuteScalar());
                    if (N3 == 0)
                    {
                        this.Kazna_uved.Enabled = false;
                        this.toolStripMenuItem7.Enabled = false;
                        this.toolStripMenuItem4.Enabled = false;
                        this.toolStripMenuItem5.Enabled = false;
                        this.miSpravki.Enabled = false;
                    }
                    else
                    {
                        if (GUser._Id_user != 0)
                        {
                            this.toolStripMenuItem7.Enabled = true; this.Kazna_uved.Enabled = true;
                            this.toolStripMenuItem4.Enabled = true;
                            this.toolStripMenuItem5.Enabled = true;
                            this.miSpravki.Enabled = true;
                        }
                    }
                }
                conn.Close();
            }


            if (GUser._Id_user == 0)
            {
                System.Windows.Forms.MessageBox.Show("Вы зашли в программу в режиме администратора базы данных. Возможна работа только с НСИ!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Kazna_uved.Enabled = false;
                toolStripMenuItem7.Enabled = false;
                toolStripMenuItem4.Enabled = false;
                toolStripMenuItem5.Enabled = false;
                this.miSpravki.Enabled = false;
            }

            if (GUser._Code_acces == 0) toolStripMenuItem3.Enabled = true; else toolStripMenuItem3.Enabled = false;

        }

        /// <summary>
        /// Builds the title as a fixed prefix followed by the trimmed code and full name of GGlava
        /// in parentheses, for example "( 123-Name )".
        /// </summary>
        private void CaptionForm()
        {
            this.Text = "ГРС_СПРАВКИ_2009 ( ";
            this.Text += GGlava._Code_Glava.Trim() + "-" + GGlava._FName_Glava.Trim() + " )";
        }

        /// <summary>
        /// Set in FStart_Load and closed when the main form closes.
        /// </summary>
        OleDbConnection OleCon2007;
        private void FStart_FormClosing(object sender, FormClosingEventArgs e)
        {
            OleCon2007.Close();
        }

        private void вводСправочникаЛицевыхСчетовToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr05Chet())
            {
                F.ShowDialog();
            }
        }



        /// <summary>
        /// The Frm_ListSpravki instance receives the appendix number and the status label through
        /// LoadForm. The whole appendix menu is then disabled while the list is open.
        /// </summary>
        private void miSpravki_5_Click(object sender, EventArgs e)
        {
            this.LBnameprog.Text = "Учет изменений ФБ (Приложение № 5)";
            Frm_ListSpravki F = new Frm_ListSpravki();
            F.MdiParent = this;
            F.LoadForm(5, this.LBnameprog);
            F.WindowState = FormWindowState.Maximized;
            this.miSpravki.Enabled = false;
        }

        /// <summary>
        /// Refreshes CollectionSpr before opening, unlike Appendix 5; the menu item itself is
        /// hidden at design time.
        /// </summary>
        private void miSpravki_9_Click(object sender, EventArgs e)
        {
            CollectionSpr.FillListSpr();
            this.LBnameprog.Text = "Учет изменений ФБ (Приложение № 9)";
            Frm_ListSpravki F = new Frm_ListSpravki();
            F.MdiParent = this;
            F.LoadForm(9, this.LBnameprog);
            F.WindowState = FormWindowState.Maximized;
            this.miSpravki.Enabled = false;
        }

        private void создатьНовуюБазуДанныхинформToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new F03BD())
            {
                F.ShowDialog();
            }
        }

        private void текущиеНастройкиБДToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new F04Nastr())
            {
                F.ShowDialog();
            }
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr08BP())
            {
                F.ShowDialog();
            }
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            using (Form F = new Spr09TOFK())
            {
                F.ShowDialog();
            }
        }

        private void сводныйОтчетПоДопФинансированиюToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_SVD_DOP_FIN())
            {
                F.ShowDialog();
            }
        }

        private void отчетОХодеФинансированияВРазрезеБКToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_BK())
            {
                F.ShowDialog();
            }
        }

        private void объединениеБазДанныхToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new FrmUnionBD())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Shown modally and disposed after it closes.
        /// </summary>
        private void типСервераToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Frm_TypeServer F = new Frm_TypeServer())
            {
                F.ShowDialog();
            }
        }

        private void карточкаУчетаЛБОToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_CardLBO())
            {
                F.ShowDialog();
            }
        }

        private void оборотнаяВедомостьToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Form F = new Rep_OborotVed())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Runs Dop_BK.Add_Table_KLK_DOP_BK on every click before the form opens.
        /// </summary>
        private void dopBK_TSMI_Click(object sender, EventArgs e)
        {
            Dop_BK.Add_Table_KLK_DOP_BK();
            using (Frm_DopBK F = new Frm_DopBK())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Starts the executable in the application folder and passes the connection string as one
        /// argument wrapped in double quotes, so spaces in the database path stay in a single
        /// argument.
        /// </summary>
        private void mn_PED_Click(object sender, EventArgs e)
        {
            Process.Start(Path.Combine(Application.StartupPath, "ElPacket.exe"), String.Concat("\"", Gds._ConnectStr, "\""));
        }

        private void контактнаяИнформацияToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (Frm_ContactInf F = new Frm_ContactInf())
            {
                F.ShowDialog();
            }
        }

        /// <summary>
        /// Appendix 14 needs a CODE_SBP for the main record. If CtrlSBP finds none, the picker
        /// opens, and a non-null Tag after InitForm is taken as the chosen Class_SBP and saved. A
        /// null Tag returns without opening the list.
        /// </summary>
        private void miSpravki_14_Click(object sender, EventArgs e)
        {
            CollectionSpr.FillListSpr();
            if (!CtrlSBP())
            {                
                Frm_Spr F = new Frm_Spr();                
                F.InitForm(CollectionSpr.ListSBP);
                if (F.Tag != null)
                {
                    SaveSBP((Class_SBP)F.Tag);
                }
                else
                {
                    return;
                }                                
            }
            LBnameprog.Text = "Учет изменений ФБ (Приложение № 14)";
            Frm_ListSpravki F1 = new Frm_ListSpravki();
            F1.MdiParent = this;
            F1.LoadForm(14, this.LBnameprog);
            F1.WindowState = FormWindowState.Maximized;
            miSpravki.Enabled = false;
        }

        /// <summary>
        /// Reads only the first row of SPR_GLAVA_MAIN on the shared connection. It returns true
        /// when that row's code_SBP is non-empty; an empty table, or a NULL code, whose ToString is
        /// empty, gives false.
        /// </summary>
        private bool CtrlSBP()
        {
            bool bln_Exist = false;

            string C_Stroka = "SELECT * FROM SPR_GLAVA_MAIN";
            OleDbCommand _Command = new OleDbCommand(C_Stroka, Gds._OleCon2007);
            OleDbDataReader _Reader = _Command.ExecuteReader();

            if (_Reader.Read()) bln_Exist = !string.IsNullOrEmpty(_Reader["code_SBP"].ToString());

            _Reader.Close();
            return bln_Exist;
        }

        /// <summary>
        /// OleDb binds ? placeholders by position, not by name, so the parameters must be added in
        /// the order the placeholders appear. A null code becomes an empty string and null TOFK ids
        /// become DBNull. After the update, the chosen code is copied into GGlava._Code_SBP.
        /// </summary>
        private void SaveSBP(Class_SBP _SBP)
        {
            string C_Stroka = "Update SPR_GLAVA_MAIN SET CODE_SBP = ? Where CODE_GLAVA = ?" +
                                " And ID_TOFK_GRBS = ? And ID_TOFK_BP_VAL = ?";
            
            OleDbCommand _Command = new OleDbCommand(C_Stroka, Gds._OleCon2007);
            _Command.Parameters.AddWithValue("@CODE_SBP", (object)_SBP.CODE_SBP ?? string.Empty);
            _Command.Parameters.AddWithValue("@CODE_GLAVA", (object)GGlava._Code_Glava ?? string.Empty);
            _Command.Parameters.AddWithValue("@ID_TOFK_GRBS", (object)GGlava._Id_Tofk_GrBS ?? DBNull.Value);
            _Command.Parameters.AddWithValue("@ID_TOFK_BP_VAL", (object)GGlava._Id_TOFK_BP_Val ?? DBNull.Value);
            _Command.ExecuteNonQuery();
            GGlava._Code_SBP = _SBP.CODE_SBP;            
        }

        /// <summary>
        /// Opens the same picker as Appendix 14 without the CtrlSBP check, so an existing code can
        /// be replaced at any time; a null Tag leaves everything unchanged.
        /// </summary>
        private void субъектБюджетногоЛанированияToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Frm_Spr F = new Frm_Spr();
            F.InitForm(CollectionSpr.ListSBP);
            if (F.Tag != null)
            {
                SaveSBP((Class_SBP)F.Tag);
            }
        }


       
    }
}
