using System;
using Utilities;
using A;

namespace DrawToolsLib
{
    public class TTransistorParam
    {
        /// <summary>
        /// The first six values are inputs, and the last four are derived from them by
        /// UpdateCalculatedParameters. The range markers reuse those ordinals, so numOfParameters
        /// is 10 and numOfInputParameters is 6.
        /// </summary>
        public enum TParameterType
        {
            ic,
            ft,
            beta,
            cmu,
            hoe,
            rx,
            gm,
            rpi,
            cpi,
            ro,
            firstParameter = 0,
            lastParameter = 9,
            numOfParameters,
            firstInputParameter = 0,
            lastInputParameter = 5,
            numOfInputParameters,
            firstCalcParameter = 6,
            lastCalcParameter = 9,
            numOfCalcParameters = 4
        }

        /// <summary>
        /// Order follows TParameterType. The last four entries are replaced by derived values on
        /// construction; for example, Ic 0.0015 gives gm 0.0015/0.027 ≈ 0.0556, not the stored
        /// 0.05.
        /// </summary>
        public static readonly double[] defaultParamArray = new double[]
        {
            0.0015,
            82000000.0,
            50.0,
            3E-12,
            1.25E-05,
            100.0,
            0.05,
            1000.0,
            1E-10,
            80000.0
        };

        public static readonly string[] paramNameStr = new string[]
        {
            FD.B(4017),
            FD.B(4022),
            FD.B(4027),
            FD.B(4036),
            FD.B(4043),
            FD.B(4050),
            FD.B(4055),
            FD.B(4060),
            FD.B(4067),
            FD.B(4074)
        };

        /// <summary>
        /// Per-parameter display multiplier in TParameterType order, e.g. 0.001 for ic (mA) and
        /// 1E-12 for cmu and cpi (pF).
        /// </summary>
        public static readonly double[] scalingFactor = new double[]
        {
            0.001,
            1000000.0,
            1.0,
            1E-12,
            1E-06,
            1.0,
            0.001,
            1.0,
            1E-12,
            1000000.0
        };

        private static TTransistorParam defaultParams = null;

        private double[] paramArray;

        /// <summary>
        /// Built lazily on first access, with no locking. Callers get the shared instance, so they
        /// should use CopyOf before changing it.
        /// </summary>
        public static TTransistorParam DefaultParams
        {
            get
            {
                if (TTransistorParam.defaultParams == null)
                {
                    TTransistorParam.defaultParams = new TTransistorParam(TTransistorParam.defaultParamArray);
                }
                return TTransistorParam.defaultParams;
            }
        }

        public double Ic
        {
            get
            {
                return this.paramArray[0];
            }
            set
            {
                this.paramArray[0] = value;
            }
        }

        public double fT
        {
            get
            {
                return this.paramArray[1];
            }
            set
            {
                this.paramArray[1] = value;
            }
        }

        public double beta
        {
            get
            {
                return this.paramArray[2];
            }
            set
            {
                this.paramArray[2] = value;
            }
        }

        public double Cmu
        {
            get
            {
                return this.paramArray[3];
            }
            set
            {
                this.paramArray[3] = value;
            }
        }

        public double hoe
        {
            get
            {
                return this.paramArray[4];
            }
            set
            {
                this.paramArray[4] = value;
            }
        }

        public double rX
        {
            get
            {
                return this.paramArray[5];
            }
            set
            {
                this.paramArray[5] = value;
            }
        }

        public double gm
        {
            get
            {
                return this.paramArray[6];
            }
            set
            {
                this.paramArray[6] = value;
            }
        }

        public double rpi
        {
            get
            {
                return this.paramArray[7];
            }
            set
            {
                this.paramArray[7] = value;
            }
        }

        public double Cpi
        {
            get
            {
                return this.paramArray[8];
            }
            set
            {
                this.paramArray[8] = value;
            }
        }

        public double ro
        {
            get
            {
                return this.paramArray[9];
            }
            set
            {
                this.paramArray[9] = value;
            }
        }

        private TTransistorParam()
        {
            this.paramArray = new double[10];
            Array.Copy(TTransistorParam.defaultParamArray, this.paramArray, TTransistorParam.defaultParamArray.Length);
            this.UpdateCalculatedParameters();
        }

        public TTransistorParam(TTransistorParam t)
        {
            this.paramArray = new double[10];
            Array.Copy(t.paramArray, this.paramArray, t.paramArray.Length);
            this.UpdateCalculatedParameters();
        }

        /// <summary>
        /// Copies only _params.Length values, and anything after that stays 0. More than 10 values
        /// throws ArgumentException.
        /// </summary>
        public TTransistorParam(double[] _params)
        {
            this.paramArray = new double[10];
            Array.Copy(_params, this.paramArray, _params.Length);
            this.UpdateCalculatedParameters();
        }

        public virtual TTransistorParam CopyOf()
        {
            return new TTransistorParam(this);
        }

        private void SetParams(double[] _params)
        {
            this.paramArray = new double[10];
            Array.Copy(_params, this.paramArray, _params.Length);
            this.UpdateCalculatedParameters();
        }

        public double ValueOf(TTransistorParam.TParameterType pt)
        {
            return this.paramArray[(int)pt];
        }

        /// <summary>
        /// Setting an input does not refresh gm, rpi, cpi or ro; call UpdateCalculatedParameters
        /// afterwards.
        /// </summary>
        public void Set(TTransistorParam.TParameterType pt, double value)
        {
            this.paramArray[(int)pt] = value;
        }

        /// <summary>
        /// Writes all 10 values in enum order, and Input reads them back in the same order, so the
        /// stream layout depends on that order.
        /// </summary>
        public void Output(ref ctostream oStream)
        {
            for (int i = 0; i <= 9; i++)
            {
                oStream.Output(this.paramArray[i]);
            }
        }

        public void Input(ref ctistream iStream)
        {
            for (int i = 0; i <= 9; i++)
            {
                iStream.Input(ref this.paramArray[i]);
            }
        }

        /// <summary>
        /// With defaults, gm = 0.0015/0.027 ≈ 0.0556 S, rpi = 50/0.0556 = 900 Ω, cpi =
        /// 0.0556/(2π·82e6) ≈ 1.08e-10 F, and ro = 1/1.25e-5 = 80000 Ω. A zero or negative divisor
        /// yields 1E+50, which stands in for an open circuit.
        /// </summary>
        public void UpdateCalculatedParameters()
        {
            double num = this.ValueOf(TTransistorParam.TParameterType.ic);
            double num2 = this.ValueOf(TTransistorParam.TParameterType.beta);
            double num3 = this.ValueOf(TTransistorParam.TParameterType.ft);
            double num4 = this.ValueOf(TTransistorParam.TParameterType.hoe);
            // 0.027 is used as the thermal voltage in gm = Ic/Vt.
            double num5 = num / 0.027;
            this.Set(TTransistorParam.TParameterType.gm, num5);
            double num6 = (num5 <= 0.0) ? 1E+50 : (num2 / num5);
            this.Set(TTransistorParam.TParameterType.rpi, num6);
            double num7 = (num3 <= 0.0) ? 1E+50 : (num5 / (num3 * 2.0 * 3.141592654));
            this.Set(TTransistorParam.TParameterType.cpi, num7);
            double num8 = (num4 <= 0.0) ? 1E+50 : (1.0 / num4);
            this.Set(TTransistorParam.TParameterType.ro, num8);
        }
    }
}
