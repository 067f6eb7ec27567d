/*
 * Shows a price in at most two resource slots and keeps both the full price and a gold-free copy
 * for affordability checks against Cash. SetResources stores the base price, SetOverridePrice may
 * replace what is shown, and ClearOverridePrice restores the base. Non-zero amounts are listed in
 * a fixed order (gold, silver, crystal, resources 1–3, population), and only the first two are
 * drawn; a single entry is centred. SetLord must come before any price with Resource1–3, because
 * their type depends on the lord's faction.
 */
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using ViewModel.Entities;
using ViewModel.Models;
using UnityEngine;

namespace FlashView.Controls
{
	internal class PriceControl : Control
	{
		[Bind("leftCost")]
		private readonly ResourcePriceControl _leftControl = new ResourcePriceControl();

		[Bind("rightCost")]
		private readonly ResourcePriceControl _rightControl = new ResourcePriceControl();

		private LordViewModel _lord;
		/// <summary>
		/// Base price from SetResources, restored by ClearOverridePrice.
		/// </summary>
		private ResourcePack _price;
		private float _leftStartX;
		private float _rightStartX;
		private float _centerPosition;
		private ResourcePack _cash;
		private ResourcePack _currentPrice;
		/// <summary>
		/// The current price with gold set to zero, so IsResourcesEnoughButGold can check the other
		/// resources alone.
		/// </summary>
		private ResourcePack _currentPriceButGold;

		public PriceControl()
		{
		}

		public ResourcePack Cash
		{
			get
			{
				return _cash;
			}

			set
			{
				_cash = value;
				_leftControl.Cash = value;
				_rightControl.Cash = value;
			}
		}

		protected override void Init()
		{
			base.Init();
			_leftStartX = _leftControl.X;
			_rightStartX = _rightControl.X;
			// Centred X for a lone slot. Example: left X 10, width 50; right X 100, width 50 gives
			// (150 + 10 - 50) / 2 = 55.
			_centerPosition = ((_rightControl.X + _rightControl.Width) + _leftControl.X - _leftControl.Width) / 2;
		}

		public void SetLord(LordViewModel lordViewModel)
		{
			_lord = lordViewModel;
		}

		public void SetResources(ResourcePack resourcePack)
		{
			_price = resourcePack;
			SetPrice(_price);
		}

		public void SetOverridePrice(ResourcePack overridePrice)
		{
			SetOverridePrice(overridePrice, false);
		}

		public void SetOverridePrice(ResourcePack overridePrice, bool showGold)
		{
			// An empty override with showGold shows one gold slot reading 0 instead of hiding both
			// slots.
			if (overridePrice.IsEmpty && showGold)
			{
				_currentPrice = overridePrice;
				_currentPriceButGold = _currentPrice;
				var resources = new List<Resource>();
				resources.Add(new Resource { ResourceType = ResourceType.Gold, ResourceValue = 0 });

				FillResources(resources);

				return;
			}
			
			SetPrice(overridePrice);
		}

		public void ClearOverridePrice()
		{
			SetPrice(_price);
		}

		private void SetPrice(ResourcePack resourcePack)
		{
			_currentPrice = resourcePack;
			// The pack is copied before gold is zeroed so the shown price keeps its gold; with no
			// gold, the same pack is shared.
			if (_currentPrice.Gold > 0)
			{
				_currentPriceButGold = new ResourcePack(_currentPrice);
				_currentPriceButGold.Gold = 0;
			}
			else
			{
				_currentPriceButGold = _currentPrice;
			}
			var resources = new List<Resource>();
			if (resourcePack.Gold != 0)
			{
				resources.Add(new Resource { ResourceType = ResourceType.Gold, ResourceValue = resourcePack.Gold });
			}

			if (resourcePack.Silver != 0)
			{
				resources.Add(new Resource { ResourceType = ResourceType.Silver, ResourceValue = resourcePack.Silver });
			}

			if (resourcePack.Crystal != 0)
			{
				resources.Add(new Resource { ResourceType = ResourceType.Crystal, ResourceValue = resourcePack.Crystal });
			}

			if (resourcePack.Resource1 != 0)
			{
				// The lord's faction picks the Titans or Knights variant, so _lord must be set.
				var resourceType = _lord.Fraction == FractionType.Titans ? ResourceType.TitansResource1 : ResourceType.KnightsResource1;
				resources.Add(new Resource { ResourceType = resourceType, ResourceValue = resourcePack.Resource1 });
			}

			if (resourcePack.Resource2 != 0)
			{
				var resourceType = _lord.Fraction == FractionType.Titans ? ResourceType.TitansResource2 : ResourceType.KnightsResource2;
				resources.Add(new Resource { ResourceType = resourceType, ResourceValue = resourcePack.Resource2 });
			}

			if (resourcePack.Resource3 != 0)
			{
				var resourceType = _lord.Fraction == FractionType.Titans ? ResourceType.TitansResource3 : ResourceType.KnightsResource3;
				resources.Add(new Resource { ResourceType = resourceType, ResourceValue = resourcePack.Resource3 });
			}

			if (resourcePack.Population != 0)
			{
				resources.Add(new Resource { ResourceType = ResourceType.Population, ResourceValue = resourcePack.Population });
			}

			FillResources(resources);
			return;
		}

		private struct Resource
		{
			public int ResourceValue { get; set; }

			public ResourceType ResourceType { get; set; }
		}

		private void FillResources(List<Resource> resources)
		{
			// An empty list hides both slots.
			_leftControl.Visible = resources.Count > 0;
			_rightControl.Visible = resources.Count > 1;

			// Example: gold 5 alone is drawn centred; gold 5, silver 3 and crystal 1 show gold on
			// the left and silver on the right, and crystal is not shown.
			if (resources.Count == 1)
			{
				_leftControl.X = _centerPosition;
				_leftControl.SetResource(resources[0].ResourceType, resources[0].ResourceValue);
			}

			if (resources.Count > 1)
			{
				_leftControl.X = _leftStartX;
				_leftControl.SetResource(resources[0].ResourceType, resources[0].ResourceValue);
				_rightControl.X = _rightStartX;
				_rightControl.SetResource(resources[1].ResourceType, resources[1].ResourceValue);
			}
		}

		public int Gold
		{
			get { return _currentPrice.Gold; }
		}

		public bool IsResourcesEnough
		{
			// Cash must be set first; the result depends on ResourcePack.MoreThan.
			get { return _cash.MoreThan(_currentPrice); }
		}

		public bool IsResourcesEnoughButGold
		{
			get { return _cash.MoreThan(_currentPriceButGold); }
		}

		public bool IsEnoughGold
		{
			// Compares gold alone, inclusively: cash equal to the price counts as enough.
			get { return _currentPrice.Gold <= _cash.Gold; }
		}
	}
}
