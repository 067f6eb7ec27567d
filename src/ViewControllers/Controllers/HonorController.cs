using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ViewControllers.Converters;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the honor's view in step with the lord: his honor, the honor his next honor level
    /// needs, his dishonor penalty and when honor is next counted.
    /// </summary>
    public class HonorController
    {
        private readonly ModelData.ModelData _model;
        private readonly HonorViewModel _viewModel;
        private readonly HonorLevelTable _levels;

        public HonorController(ModelData.ModelData model, HonorViewModel viewModel, ConfigData config,
            HonorLevelTable honorLevels, TalentsConverter talentsConverter)
        {
            _model = model;
            _viewModel = viewModel;
            _levels = honorLevels;
            _model.LordInfo.OnPropertiesChangeEvent += OnLordChanged;
            Fill();
        }

        private void OnLordChanged(ModelDataObject lordInfo)
        {
            Fill();
        }

        private void Fill()
        {
            LordInfo lord = _model.LordInfo;
            _viewModel.Honor = lord.Honor;
            _viewModel.Penalty = lord.DishonorPenalty;
            _viewModel.RequiredHonorForLevel = GetRequiredHonor(lord.Honor);
            if (_viewModel.WeeklyReward.NextHonorChekTime != lord.NextHonorCheckTime)
                _viewModel.WeeklyReward = new WeeklyHonorReward { NextHonorChekTime = lord.NextHonorCheckTime };
        }

        /// <summary>
        /// The honor the first level above the given honor starts at; the top level's when all are
        /// reached, 0 when the table has no levels.
        /// </summary>
        private int GetRequiredHonor(int honor)
        {
            int required = 0;
            if (_levels.Levels == null)
                return required;
            foreach (int levelHonor in _levels.Levels)
            {
                required = levelHonor;
                if (levelHonor > honor)
                    break;
            }
            return required;
        }
    }
}
