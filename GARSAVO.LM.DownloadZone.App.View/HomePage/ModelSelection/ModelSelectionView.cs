/*
 * Fills a drop-down with every model and preselects the current one. When the user picks a
 * different model, it updates the current model name, selects that model's resources and then
 * raises ModelSelected; HomePageView reacts by reloading its content.
 */
using System;
using System.Windows.Forms;
using GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection.EventArguments;
using GARSAVO.LM.DownloadZone.Core.LoadResource;
using GARSAVO.LM.Models;
using GARSAVO.LM.SysEnvironments.LMSys;

namespace GARSAVO.LM.DownloadZone.App.View.HomePage.ModelSelection
{
    /// <summary>
    /// 机型选择：显示当前机型，并可从机型列表（Models.xml）中切换机型
    /// </summary>
    public partial class ModelSelectionView : UserControl
    {
        /// <summary>
        /// 正在按当前机型刷新列表，此时列表的变化不是用户的选择
        /// </summary>
        private bool isShowing = false;

        /// <summary>
        /// 是否允许切换机型（连接学习机时不允许）
        /// </summary>
        public bool IsAbleSelect
        {
            set { jcmbModels.Enabled = value; }
        }

        /// <summary>
        /// 用户选择了机型，机型的资源已加载
        /// </summary>
        public event EventHandler<ModelSelectionEventArgs> ModelSelected;

        protected void OnModelSelected(ModelSelectionEventArgs e)
        {
            if (ModelSelected != null)
            {
                ModelSelected(this, e);
            }
        }

        public ModelSelectionView()
        {
            InitializeComponent();
            ShowModel();
        }

        /// <summary>
        /// 列出所有机型并选中当前机型
        /// </summary>
        public void ShowModel()
        {
            // The flag covers Clear and the adds, whose SelectedIndexChanged calls are
            // programmatic; finally resets it even if filling fails, so later user choices are not
            // ignored.
            isShowing = true;
            try
            {
                jcmbModels.Items.Clear();
                foreach (Model model in ModelManager.Models_.Values)
                {
                    jcmbModels.Items.Add(model);
                    // If no model has the current ID, the list ends with nothing selected.
                    if (model.ID == LMSysEnvironment.CurrentModelID)
                    {
                        jcmbModels.SelectedItem = model;
                    }
                }
            }
            finally
            {
                isShowing = false;
            }
        }

        /// <summary>
        /// 选择机型：切换当前机型并加载该机型的资源
        /// </summary>
        private void jcmbModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            Model model = jcmbModels.SelectedItem as Model;
            // Ignores refills, an empty selection and a re-pick of the model already current, so
            // resources are reloaded only on a real change.
            if (isShowing || model == null || model.ID == LMSysEnvironment.CurrentModelID)
            {
                return;
            }
            // Resources are selected before ModelSelected fires, so listeners reload from the new
            // model.
            LMSysEnvironment.CurrentModelName = model.Alias;
            LoadResourceManager.SelectModels(model.ID);
            OnModelSelected(new ModelSelectionEventArgs(true));
        }
    }
}
