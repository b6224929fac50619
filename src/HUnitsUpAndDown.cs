/*
 * Spin box for resource units, whose parsing and stepping depend on ResourceType. Material amounts
 * are parsed by a UnitsValidator that knows MaterialLabel, and they step in halves. Every other
 * type is parsed as work and rounded up to a whole number; the cost type steps by 50 and shows a
 * percent sign. Display, Increment and Decrement act only for the material and cost types, so any
 * other type leaves the text and Amount as they are.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.MPPPCL.support.Validators;
using Velvario.MPPPCL.Mpp;

namespace TalvaDor
{
    public class HUnitsUpAndDown : HUpAndDown
    {
		private UnitsValidator m_UnitsValidator;
        private string m_MaterialLabel;
        private Lang _lang;
        private string _appName;
        public HUnitsUpAndDown(Lang lang)
        {
            _lang = lang;
            m_UnitsValidator = new UnitsValidator(_lang);
            // Without a label, the control starts as the cost type.
            ResourceType = MPPResourceTypeEnum.MPP_RESOURCE_TYPE_COST;
        }

        public HUnitsUpAndDown(string materialLabel, MPPResourceTypeEnum resourceType, Lang lang)
        {
            _lang = lang;
            MaterialLabel = materialLabel;
            ResourceType = resourceType;
            // The MaterialLabel setter above already built a validator; this line replaces it with
            // a new one made from the same label and language.
            m_UnitsValidator = new UnitsValidator(MaterialLabel, _lang);
        }

        public string MaterialLabel
        {
            get 
            { 
                return m_MaterialLabel; 
            }
            set 
            {
                m_MaterialLabel = value;
                // Creates the validator on first use, then always pushes the label into it, so
                // later material parsing uses the new label.
                if (m_UnitsValidator == null)
                {
                    m_UnitsValidator = new UnitsValidator(MaterialLabel, _lang);
                }
                m_UnitsValidator.MaterialLabel = MaterialLabel;
            }
        }

        public MPPResourceTypeEnum ResourceType { get; set; }

        /// <summary>
        /// After the validator is replaced, later MaterialLabel changes go to the new instance.
        /// </summary>
        public UnitsValidator Validator
        {
            get
            {
                return m_UnitsValidator;
            }
            set
            {
                m_UnitsValidator = value;
            }
        }

        // Events
        protected override void textBox_Leave(object sender, EventArgs e)
        {
            if (Text != "")
            {
                try
                {
                    if (ResourceType.Equals(MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL))
                    {
                        Amount = m_UnitsValidator.GetValidatedUserInputForMaterial(Text);
                    }
                    else
                    {
                        // Every non-material type is treated as work and rounded up to a whole
                        // number, so 37.2 becomes 38.
                        Amount = (int)Math.Ceiling(m_UnitsValidator.GetValidatedUserInputForWork(Text));
                    }
                }
                catch(FormatException)
                {
                }
            }
        }

        // Methods
        protected override void Display()
        {
            // Material shows the amount, a space and the label; cost shows 50 as "50%". Any other
            // type keeps the current text.
            switch (ResourceType)
            {
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL:
                    Text = Amount + " " + MaterialLabel;
                    break;
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_COST:
                    Text = Amount + "%";
                    break;
            }
        }

        protected override void Increment()
        {
            switch (ResourceType)
            {
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL:
                     IncrementForMaterial();
                    break;
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_COST:
                    IncrementForWork();
                    break;
            }
        }

        private void IncrementForWork()
        {
            // Moves to the next multiple of 50 above: both 100 and 120 become 150. Only amounts
            // below 1000 step, so the result never passes 1000, and MaximumAmount is not used.
            if (Amount < 1000)
            {
                if ((Amount % 50).Equals(0))
                {
                    Amount = (float)Math.Floor(Amount + 50);
                }
                else
                {
                    float modulo = Amount % 50;
                    Amount = (float)Math.Floor(Amount + 50 - modulo);
                }
            }
        }

        private void IncrementForMaterial()
        {
            if (Amount < 1000)
            {
                // The same rule applies with halves: 1.0 becomes 1.5, and 1.2 becomes about 1.5
                // because float remainders are not exact.
                if ((Amount % 0.5).Equals(0))
                {
                    Amount = Amount + 0.5f;
                }
                else
                {
                    double modulo = Amount % 0.5;
                    Amount = Amount + (float)(0.5 - modulo);
                }
            }            
        }

        protected override void Decrement()
        {
            switch (ResourceType)
            {
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL:
                    DecrementForMaterial();
                    break;
                case MPPResourceTypeEnum.MPP_RESOURCE_TYPE_COST:
                    DecrementForWork();
                    break;
            }
        }

        private void DecrementForWork()
        {
            // A multiple of 50 drops by 50 (100 to 50); any other value drops to the multiple
            // below (120 to 100). A result at or below MinimumAmount, such as 0 stepping to -50,
            // is set to the minimum.
            if ((Amount % 50).Equals(0))
            {
                Amount = (float)Math.Floor(Amount - 50);
            }
            else
            {
                float modulo = Amount % 50;
                Amount = (float)Math.Floor(Amount - modulo);
            }

            if (Amount <= MinimumAmount)
            {
                Amount = MinimumAmount;
            }
        }

        private void DecrementForMaterial()
        {
            // Halves follow the same pattern: 1.0 goes to 0.5 and 1.2 to about 1.0, then the same
            // clamp applies.
            if ((Amount % 0.5).Equals(0))
            {
                Amount = Amount - 0.5f;
            }
            else
            {
                double modulo = Amount % 0.5;
                Amount = Amount - (float)modulo;
            }

            if (Amount <= MinimumAmount)
            {
                Amount = MinimumAmount;
            }
        }

        /// <summary>
        /// Parses the same way as textBox_Leave but has no catch, so a FormatException reaches the
        /// caller.
        /// </summary>
        public void Inititialize(String selectedCell)
        {
            if (ResourceType.Equals(MPPResourceTypeEnum.MPP_RESOURCE_TYPE_MATERIAL))
            {
                Amount = m_UnitsValidator.GetValidatedUserInputForMaterial(selectedCell);
            }
            else
            {
                Amount = (int)Math.Ceiling(m_UnitsValidator.GetValidatedUserInputForWork(selectedCell));
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
