/*
 * Presents the generation settings of one option file as a tree of wrapper objects, one per
 * settings group, whose properties carry Comparable, AllowMerge and DisplayName attributes. The
 * outer constructor builds all eight group wrappers from the same domOptfile, and each group keeps
 * a reference to its part of that file rather than a copy of its values. Getters read the live
 * model on every call. Setters never assign the model directly: they pass a modification command
 * id and the new value to domModificationManagerEx.ExecuteCommand together with the inherited
 * Modifier. Nested lists either snapshot their elements at construction (drilling parameters) or
 * rebuild and sort them by Name on each read (cycle types, runtime events), and per-element Copy,
 * Remove and IsMergeAvailable overrides move single values from one option file into another.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Враппер для вкладки Генерация программы.
    /// </summary>
    public class domProgramGenerationWrapper : domWrapperBase
    {
        #region Вложенные типы

        /// <summary>
        /// Враппер для группы "Общие".
        /// </summary>
        public class domGeneralWrapper : domWrapperBase
        {
            /// <summary>
            /// Объект постпроцессора, свойства которого используются.
            /// </summary>
            private domOptfile m_obj;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domGeneralWrapper(domOptfile a_obj)
            {
                // Only the reference is stored. Every property below dereferences m_obj.General or
                // m_obj.Multiaxis on each access, so the wrapper follows later edits of the file,
                // and a null a_obj fails only at the first property read.
                m_obj = a_obj;
            }

            #region Свойства

            /// <summary>
            /// AccessToXml reads General.AccessToXml. Like every setter in this class, it routes a
            /// new value through ExecuteCommand with its own command id instead of assigning the
            /// model, so the change goes through the modification manager.
            /// </summary>
            [Comparable]
            [AllowMerge]
            [DisplayName("Access To Advanced Data")]
            public eAccessToXml AccessToXml
            {
                get
                {
					// Reads through m_obj.General each time instead of caching, so the value shown
					// is whatever the file holds at the moment of the read.
					return m_obj.General.AccessToXml;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccessToXml, value );
                }
            }
            /// <summary>
            /// Точность расчета траектории.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("NC Program Tolerance")]
            public double NCTolerance
            {
                get
                {
					// Although this property sits in the General group, the tolerance lives in
					// Multiaxis. This is one of the two properties that make the wrapper keep the
					// whole option file instead of only its General part.
					return m_obj.Multiaxis.Tolerance;
                }
                set
                {
					// The command id MultiaxisTolerance pairs with the Multiaxis source read by
					// the getter, not with the General section used by the neighbouring
					// properties.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisTolerance, value );
                }
            }

            /// <summary>
            /// Использовать ли точность, определенную в файле траектории.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use CLDATA Tolerance")]
            public bool CldataTolerance
            {
                get
                {
					// The displayed flag is the negation of UseSpecificTolerance: when the file
					// uses its own specific tolerance, the CLDATA tolerance is reported as not
					// used. Example: UseSpecificTolerance true gives CldataTolerance false.
					return !m_obj.Multiaxis.UseSpecificTolerance;
                }
                set
                {
					// The setter negates again before sending, so the command receives the
					// UseSpecificTolerance form. Example: setting CldataTolerance to true sends
					// false with MultiaxisUseTolerance. Without this inversion, an assigned value
					// would be passed on with the opposite meaning.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisUseTolerance, !value );
                }
            }


            /// <summary>
            /// Разрешить повторяющиеся команды смены инструмента.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Allow Repeated Tool Change")]
            public bool AllowRepeatedToolChange
            {
                get
                {
					return m_obj.General.AllowRepeatedToolChange;
                }
                set
                {
					// AllowRepeatedToolChange is the command id here. Each property in the group
					// has its own id, so a change to one setting issues one command carrying one
					// value.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AllowRepeatedToolChange, value );
                }
            }

            /// <summary>
            ///  Единицы измерения расстояний, в которых будет написана управляющая программа.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Option File Linear Units")]
            public eOptfileUnitsLinear OptfileUnitsLinear
            {
                get
                {
					// OptfileUnitsLinear reads the option file's own linear units, while
					// OutputLinear below reads General.UnitsLinear for the generated program. The
					// two use different enum types (eOptfileUnitsLinear versus eUnitsLinear) and
					// different command ids.
					return m_obj.General.OptfileUnitsLinear;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UnitsOptfileLinear, value );
                }
            }

            /// <summary>
            /// Единицы измерения углов, в которых будет написана управляющая программа.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Option File Angular Units")]
            public eOptfileUnitsAngular OptfileUnitsAngular
            {
                get
                {
					// The angular pair mirrors the linear one: file-level angular units use
					// eOptfileUnitsAngular and the command UnitsOptfileAngular, which are distinct
					// from OutputAngular's eUnitsAngular and UnitsAngular.
					return m_obj.General.OptfileUnitsAngular;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UnitsOptfileAngular, value );
                }
            }

            /// <summary>
            ///  Единицы измерения расстояний, которые используются в генерируемой программе
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Output Linear Units")]
            public eUnitsLinear OutputLinear
            {
                get
                {
					// Output units come from General.UnitsLinear. The property name OutputLinear
					// differs from the model name, so search for the command id UnitsLinear when
					// tracing writes.
					return m_obj.General.UnitsLinear;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UnitsLinear, value );
                }
            }

            /// <summary>
            /// Единицы измерения углов, которые используются в генерируемой программе
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Output Angular Units")]
            public eUnitsAngular OutputAngular
            {
                get
                {
					return m_obj.General.UnitsAngular;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UnitsAngular, value );
                }
            }

            /// <summary>
            /// Расширение файла, генерируемого постпроцессором.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Output File Extension")]
            public String OutputFileExtension
            {
                get
                {
					// A string property: null or empty values are passed to the command unchanged,
					// because this setter does no checking.
					return m_obj.General.OutputFileExtension;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.OutputExtension, value );
                }
            }

            /// <summary>
            ///  Шаблон имени файла НС-программы.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Output File Mask")]
            public String OutputNameTemplate
            {
                get
                {
					// The name template is read and written as a raw string; the wrapper neither
					// validates nor expands it.
					return m_obj.General.OutputNameTemplate;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.OutputNameTemplate, value );
                }
            }

            /// <summary>
            /// Параметр, по которому будет определяться возможность разделить выходную НС программу на части.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Split Criterion")]
            public eSplitCriterion SplitCriterion
            {
                get
                {
					// SplitCriterion, SplitMode and SplitCriterionThreshold are three settings in
					// General, each written by its own command. Changing all three therefore
					// issues three separate commands, in the order the caller sets them.
					return m_obj.General.SplitCriterion;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.SplitCriterion, value );
                }
            }

            /// <summary>
            /// Режим использования контрольного значения.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Split Mode")]
            public eSplitMode SplitMode
            {
                get
                {
					return m_obj.General.SplitMode;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.SplitMode, value );
                }
            }

            /// <summary>
            /// Контрольное значение для разделения НС-программы на части.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Split Criterion Threshold")]
            public double SplitCriterionThreshold
            {
                get
                {
					// The threshold is a double with no range check here; any value, including
					// zero or a negative one, reaches the command as given.
					return m_obj.General.SplitCriterionThreshold;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.SplitCriterionThreshold, value );
                }
            }

            /// <summary>
            ///  Поддержка измерительных циклов.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Probing Support")]
            public bool ProbingSupport
            {
                get
                {
					// ProbingSupport and TurningSupport below are independent bool flags on
					// General, each with its own command; setting one does not touch the other
					// here.
					return m_obj.General.ProbingSupport;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ProbingSupport, value );
                }
            }

            /// <summary>
            ///  Поддержка токарной обработки.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Turning Support")]
            public bool TurningSupport
            {
                get
                {
					return m_obj.General.TurningSupport;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.TurningSupport, value );
                }
            }

            /// <summary>
            ///  Использование положения модели.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use Model Location")]
            public bool UseModelLocation
            {
                get
                {
					return m_obj.General.UseModelLocation;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UseModelLocation, value );
                }
            }

            /// <summary>
            /// Заголовок файла ошибок.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Error File Header")]
            public string ErrorFileHeader
            {
                get
                {
					// Like EOFString below, the error file header is a free-text value passed to
					// the command without trimming or checks.
					return m_obj.General.ErrorFileHeader;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ErrorFileHeader, value );
                }
            }

            /// <summary>
            /// Строка конца программы.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("EOF String")]
            public string EOFString
            {
                get
                {
					return m_obj.General.EOFString;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.EOFString, value );
                }
            }

            #endregion
        }

        /// <summary>
        /// Враппер для группы "Скорости перемещений".
        /// </summary>
        public class domFeedRatesWrapper : domWrapperBase
        {
            /// <summary>
            /// Объект постпроцессора, свойства которого используются.
            /// </summary>
            private domGeneral m_obj;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domFeedRatesWrapper(domGeneral a_obj)
            {
                // Unlike the General group wrapper, this one takes only the domGeneral part,
                // because every feed-rate setting below is read from it; the outer constructor
                // passes a_optFile.General.
                m_obj = a_obj;
            }

            #region Свойства

            /// <summary>
            /// Минимальная скорость подачи.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Minimum Feed Rate")]
            public double MinFeedRate
            {
                get
                {
					// Property names differ from model names in this group (MinFeedRate reads
					// FeedrateMin). When renaming, the getter, the setter's command id and the
					// DisplayName must be kept in step by hand.
					return m_obj.FeedrateMin;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateMin, value );
                }
            }

            /// <summary>
            /// Максимальная скорость ускоренного перемещения.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Maximum Feed Rate")]
            public double MaxRapidFeedRate
            {
                get
                {
					// MaxRapidFeedRate is displayed as "Maximum Feed Rate" but reads
					// FeedrateMaxRapid; the cutting limit is the separate MaxCuttingFeedRate
					// property.
					return m_obj.FeedrateMaxRapid;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateMaxRapid, value );
                }
            }

            /// <summary>
            /// Максимальная скорость подачи инструмента при обработке детали.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Maximum Cutting Feed Rate")]
            public double MaxCuttingFeedRate
            {
                get
                {
					return m_obj.FeedrateMaxCutting;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateMaxCutting, value );
                }
            }


            /// <summary>
            /// Максимальные обороты шпинделя.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Maximum Spindle Speed")]
            public double SpindleSpeedMax
            {
                get
                {
					// Spindle speed is read from the same domGeneral object as the feed rates and
					// written through SpindleSpeedMax.
					return m_obj.SpindleSpeedMax;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.SpindleSpeedMax, value );
                }
            }

            /// <summary>
            /// Минимальное допустимое значение времени блока.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Minimum Block Cycle Time")]
            public double MinBlockCycleTime
            {
                get
                {
					// Minimum block cycle time comes from FeedrateMinBlockCycleTime. Like the
					// other limits in this group, it is a double with no unit conversion in the
					// wrapper.
					return m_obj.FeedrateMinBlockCycleTime;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateMinBlockCycleTime, value );
                }
            }

            /// <summary>
            /// Максимальное допустимое значение обратного времени.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Maximum Inverse Time")]
            public double MaxInverseTime
            {
                get
                {
					return m_obj.FeedrateMaxInverseTime;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateMaxInverseTime, value );
                }
            }

            /// <summary>
            /// Использовать расширенный алгоритм обратного времени.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use Advanced Inverse Time")]
            public bool UseAdvInverseTime
            {
                get
                {
					// The getter reads FeedrateUseAdvInverseTime, while the setter's command id
					// spells it FeedrateUseAdvancedInverseTime, so search for both spellings when
					// tracing this setting.
					return m_obj.FeedrateUseAdvInverseTime;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateUseAdvancedInverseTime, value );
                }
            }

            /// <summary>
            /// Режим подачи считывается из траектории инструмента.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use Feed Mode From CLDATA")]
            public bool UseFeedModeFromCLDATA
            {
                get
                {
					// UseFeedModeFromCLDATA has no Feedrate prefix in either the model name or the
					// command id, unlike its neighbours.
					return m_obj.UseFeedModeFromCLDATA;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.UseFeedModeFromCLDATA, value );
                }
            }

            /// <summary>
            /// Коэффициент ограничительного режима.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Restrictive Coefficient")]
            public double RestrictiveCoeff
            {
                get
                {
					// RestrictiveCoeff reads FeedrateRestrictiveCoeff and writes through
					// FeedrateRestrictiveCoefficient; no bounds are applied on either side in this
					// wrapper.
					return m_obj.FeedrateRestrictiveCoeff;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.FeedrateRestrictiveCoefficient, value );
                }
            }

            #endregion
        }

        /// <summary>
        /// Враппер для группы "Дуги и сплайны".
        /// </summary>
        public class domArcsAndSplinesWrapper : domWrapperBase
        {
            /// <summary>
            /// Объект постпроцессора, свойства которого используются.
            /// </summary>
            private domArcsSplines m_obj;
            /// <summary>
            /// Враппер
            /// </summary>
            private domArcSupportWrapper m_ArcSupport3Axis;
            /// <summary>
            /// Враппер
            /// </summary>
            private domArcSupportWrapper m_arcSupport3plus2AxisWpOn;

            /// <summary>
            /// Враппер
            /// </summary>
            private domArcSupportWrapper m_arcSupport3plus2AxisWpOff;


            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domArcsAndSplinesWrapper(domArcsSplines a_obj)
            {
                // m_obj must be assigned before the three lambdas below run. They capture this and
                // read m_obj when called, not when created, so they always see the current arcs
                // model's flags.
                m_obj = a_obj;

                // Each arc-support wrapper gets a command id and three getters, one per plane in
                // the order XY, XZ, YZ; the 3-axis wrapper reads the Enabled3Axis flags.
                m_ArcSupport3Axis = new domArcSupportWrapper(eModificationCommand.ArcSupport3Axis, () => m_obj.Enabled3AxisXY, () => m_obj.Enabled3AxisXZ, () => m_obj.Enabled3AxisYZ);
                // The workplane-on wrapper reads the Enabled3plus2Wp flags and is given
                // ArcSupport3Plus2Wp.
                m_arcSupport3plus2AxisWpOn = new domArcSupportWrapper(eModificationCommand.ArcSupport3Plus2Wp, () => m_obj.Enabled3plus2WpXY, () => m_obj.Enabled3plus2WpXZ, () => m_obj.Enabled3plus2WpYZ);
                // The workplane-off wrapper, displayed as "Arc Support Multiaxis", reads the
                // Enabled3plus2Mxs flags. Swapping the getters between these lines would show one
                // mode's planes under another's label.
                m_arcSupport3plus2AxisWpOff = new domArcSupportWrapper(eModificationCommand.ArcSupport3Plus2Mxs, () => m_obj.Enabled3plus2MxsXY, () => m_obj.Enabled3plus2MxsXZ, () => m_obj.Enabled3plus2MxsYZ);
            }

            #region Свойства

            /// <summary>
            /// Минимальный радиус интерполяции.
            /// </summary>

            [AllowMerge]
            [Comparable]
            [DisplayName("Minimum Radius")]
            public double MinRaduis
            {
                get
                {
					// MinRaduis and MaxRaduis read MinRadius and MaxRadius. This wrapper does not
					// check that the minimum stays below the maximum.
					return m_obj.MinRadius;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcMinRadius, value );
                }
            }

            /// <summary>
            ///  Максимальный радиус интерполяции.
            /// </summary>

            [AllowMerge]
            [Comparable]
            [DisplayName("Maximum Radius")]
            public double MaxRaduis
            {
                get
                {
					return m_obj.MaxRadius;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcMaxRadius, value );
                }
            }

            /// <summary>
            /// Минимальная высота дуги.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Minimum Arc Height")]
            public double MinArcHeight
            {
                get
                {
					// MinArcHeight reads MinHeight and writes with ArcMinHeight; no relation to
					// the radii above is enforced here.
					return m_obj.MinHeight;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcMinHeight, value );
                }
            }

            /// <summary>
            /// Квадрантное разделение
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Quadrant Split")]
            public bool QuadrantSplit
            {
                get
                {
					return m_obj.QuadrantSplit;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcQuadrantSplit, value );
                }
            }

            /// <summary>
            /// Единица измерения углов (градусы/радианы).
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Arc Angle Style")]
            public eAngleStyles ArcAngleStyle
            {
                get
                {
					// ArcAngleStyle uses the shared eAngleStyles enum, the same type as
					// EulerAngleStyle in the multi-axis group, but it is written through its own
					// ArcAngleStyle command.
					return m_obj.ArcAngleStyle;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcAngleStyle, value );
                }
            }

            /// <summary>
            /// Линеаризация движений
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Linearisation Method")]
            public bool LinearisationMethod
            {
                get
                {
					// The display name says "Linearisation Method", but the value is the bool
					// InternalLinearisation, written with ArcInternalLinearisation.
					return m_obj.InternalLinearisation;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcInternalLinearisation, value );
                }
            }

            /// <summary>
            /// Поддержка дуги 3-axis
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Arc Support 3-Axis")]
            public domArcSupportWrapper ArcSupport3Axis
            {
                get
                {
                    // The getter returns the same wrapper instance every time. Its per-plane
                    // values are read through the constructor's lambdas, so it reflects the
                    // current model without being rebuilt.
                    return m_ArcSupport3Axis;
                }
                set
                {
					// Assigning a wrapper does not store it. The setter takes the XY, XZ and YZ
					// values of the incoming wrapper and sends them in one ComparerArcSupport3axis
					// command, so all three planes change together. A null value throws before any
					// command is sent.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ComparerArcSupport3axis, value.XY, value.XZ, value.YZ );                    
                }
            }

            /// <summary>
            /// Поддержка дуги 3+2 при включенной зд.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Arc Support 3+2 Workplane ON")]
            public domArcSupportWrapper ArcSupport3plus2AxisWpOn
            {
                get
                {
                    return m_arcSupport3plus2AxisWpOn;
                }
                set
                {
					// Same pattern for workplane-on: the three plane flags go out together under
					// ComparerArcSupport3p2wp, a different id from the ArcSupport3Plus2Wp given to
					// the wrapper's constructor.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ComparerArcSupport3p2wp, value.XY, value.XZ, value.YZ );                    
                }
            }

            /// <summary>
            /// Поддержка дуги 3+2 при отключенной зд.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Arc Support Multiaxis")]
            public domArcSupportWrapper ArcSupport3plus2AxisWpOFF
            {
                get
                {
                    return m_arcSupport3plus2AxisWpOff;
                }
                set
                {
					// Workplane-off uses ComparerArcSupport3p2mxs; keep it paired with the Mxs
					// getters in the constructor.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ComparerArcSupport3p2mxs, value.XY, value.XZ, value.YZ );                    
                }
            }


            /// <summary>
            /// Допускаются дуги в любой плоскости.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Support Arbitrary Plane Arcs")]
            public bool ArbitraryPlaneArcsSupported
            {
                get
                {
					return m_obj.ArbitraryPlaneArcsSupported;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcSupportArbitraryPlane, value );
                }
            }

            /// <summary>
            /// Угловая точность (градусов).
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Arc Planar Tolerance (Degrees)")]
            public double ArcPlanarTolerance
            {
                get
                {
					// The planar tolerance is in degrees, per its display name; the double is
					// passed through without conversion.
					return m_obj.ArcPlanarTolerance;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcPlanarTolerance, value );
                }
            }

            /// <summary>
            ///  Поддержка полной окружности.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Support Full Circle")]
            public bool FullCircleSupport
            {
                get
                {
					return m_obj.FullCircleSupport;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcSupportFullCircle, value );
                }
            }

            /// <summary>
            /// Поддержка винтовых дуг.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Helical Arc Support")]
            public bool HelicalSupport
            {
                get
                {
					return m_obj.HelicalSupport;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ArcHelicalSupport, value );
                }
            }

            /// <summary>
            /// Вывод сплайнов.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Spline Output Mode")]
            public eSplineMode SplineMode
            {
                get
                {
					return m_obj.SplineMode;
                }
                set
                {
					// Unlike the other setters in this class, this one passes m_obj.Parent ahead
					// of the value, so the command receives the owner of the arcs-and-splines
					// settings as well as the new mode.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.SplineMode, m_obj.Parent, value );
                }
            }

            #endregion
        }


        /// <summary>
        /// Враппер для группы "Циклы засверливания (канленые циклы)"
        /// </summary>
        public class domCannedCyclesWrapper : domWrapperBase
        {
            /// <summary>
            /// Canned-cycle settings of the file. The drilling parameter list is not taken from
            /// here; it comes from the option file's Parameters at construction.
            /// </summary>
            private domCannedCycles m_obj;

            /// <summary>
            /// List of parameter wrappers, filled once in the constructor; drilling parameters
            /// added to the file later do not appear in it.
            /// </summary>
            private domWrapperList<domCyclesParameterWrapper> m_params;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domCannedCyclesWrapper(domOptfile a_obj)
            {
                // The constructor takes the whole option file because it needs two parts of it:
                // CannedCycles for the properties below and Parameters.Drillings for the list.
                m_obj = a_obj.CannedCycles;
                m_params = new domWrapperList<domCyclesParameterWrapper>();
                // Creates one wrapper per drilling parameter, in the order Drillings enumerates
                // them; an empty collection gives an empty list.
                foreach (var param in a_obj.Parameters.Drillings)
                {
                    m_params.Add(new domCyclesParameterWrapper(param));
                }
            }

            /// <summary>
            /// The list property is Comparable but has no AllowMerge. The element class carries
            /// AllowMerge at class level, and each element's Copy sends its own values.
            /// </summary>
            [Comparable]
            [DisplayName("Parameters")]
            public domWrapperList<domCyclesParameterWrapper> Params
            {
                get
                {
                    return m_params;
                }
            }

            /// <summary>
            /// Параметры, определяющие режим осевой обработки.
            /// </summary>
            [AllowMerge]
            public class domCyclesParameterWrapper : domWrapperBase
            {
                private domParameterDrilling m_param;

                /// <summary>
                /// Holds the parameter reference only; Name, Sign and Origin read it on every
                /// access.
                /// </summary>
                public domCyclesParameterWrapper(domParameterDrilling a_param)
                {
                    m_param = a_param;
                }

                /// <summary>
				/// Имя
				/// </summary>

                [ListElementIdentifier]
                public string Name
                {
                    // Name has no setter and carries ListElementIdentifier, marking it as the
                    // element's identifier within the list.
                    get
                    {
                        return m_param.Name;
                    }
                }

                /// <summary>
				/// Знак
				/// </summary>

                [Comparable]
                [AllowMerge]
                [DisplayName("Sign")]
                public eSignFactor Sign
                {
                    get
                    {
						return m_param.Sign;
                    }
                    set
                    {
						// The setter passes the parameter object before the value, because the
						// single command id DrillingParameterSign is used for every parameter and
						// must be told which one to change.
						domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.DrillingParameterSign, m_param, value );
                    }
                }

                /// <summary>
				/// Ориджин
				/// </summary>

                [Comparable]
                [AllowMerge]
                [DisplayName("Origin")]
                public eOrigin Origin
                {
                    get
                    {
						return m_param.Origin;
                    }
                    set
                    {
						// Origin follows the same pattern, with m_param telling
						// DrillingParameterOrigin which parameter to update.
						domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.DrillingParameterOrigin, m_param, value );
                    }
                }

                /// <summary>
                /// Copy sends this side's Sign and Origin together in one ComparerDrillingParameter
                /// command, aimed at the parameter found by this parameter's Id in
                /// a_optfile.CannedCycles.Parameters. The lookup is by Id, not by Name, so the
                /// target file must hold an entry under the same Id.
                /// </summary>
                public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
                {
                    domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ComparerDrillingParameter, a_optfile.CannedCycles.Parameters[m_param.Id], m_param.Sign, m_param.Origin);
                }
            }

            /// <summary>
            /// Режим многоосевого засверливания.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Multi-Axis Drilling")]
            public bool MultiaxisDrilling
            {
                get
                {
					return m_obj.MultiaxisDrilling;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.DrillingMultiaxisEnable, value );
                }
            }

            /// <summary>
            /// Способ обработки вертикального засверливания.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Treat Vertical Drilling As")]
            public eAxisMode VerticalDrilling
            {
                get
                {
					// VerticalDrilling stores an eAxisMode and is written through
					// DrillingVerticalMode; the property and command names differ.
					return m_obj.VerticalDrilling;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.DrillingVerticalMode, value );
                }
            }

            /// <summary>
            /// Положения обрабатываемой детали.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Setup Position")]
            public eDrillingSetupPosition SetupPosition
            {
                get
                {
					return m_obj.SetupPosition;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.DrillingSetupPosition, value );
                }
            }

            /// <summary>
            /// Supported has no setter or attributes and builds a new list on every read. It holds
            /// one element per eCycleType value, each with a lambda that reads m_obj.Supported for
            /// that cycle type when asked, sorted by Name. Two reads therefore return different
            /// list and element objects.
            /// </summary>
            public domWrapperList<domSingleCycleWrapper> Supported
            {
                get
                {
                    return new domWrapperList<domSingleCycleWrapper>(
                        Enum.GetValues(typeof(eCycleType))
                        .Cast<eCycleType>()
                        .Select(o => new domSingleCycleWrapper(o, () => m_obj.Supported[o]))
                        .OrderBy(o => o.Name));
                }
            }
        }

        /// <summary>
        /// Враппер для группы "Автоматический контроль координат"
        /// </summary>
        public class domACCWrapper : domWrapperBase
        {
            /// <summary>
            /// Объект постпроцессора, свойства которого используются.
            /// </summary>
            private domAcc m_obj;
            /// <summary>
            /// Враппер
            /// </summary>
            private domACCPresetWrapper m_preset3axis;
            /// <summary>
            /// Враппер
            /// </summary>
            private domACCPresetWrapper m_preset3plus2;
            /// <summary>
            /// Враппер
            /// </summary>
            private domACCPresetWrapper m_preset5axis;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domACCWrapper(domAcc a_obj)
            {
                // As in the arcs wrapper, m_obj is set first and the preset lambdas read it
                // lazily, so they pick up the current preset and preset type at each access.
                m_obj = a_obj;

                // Each preset wrapper gets two getters, one for the preset itself and one for its
                // type, covering one of the three machining modes.
                m_preset3axis = new domACCPresetWrapper(() => m_obj.Preset3axis, () => m_obj.Preset3axisType);
                m_preset3plus2 = new domACCPresetWrapper(() => m_obj.Preset3plus2, () => m_obj.Preset3plus2axisType);
                m_preset5axis = new domACCPresetWrapper(() => m_obj.Preset5axis, () => m_obj.Preset5axisType);
            }

            #region Свойства

            /// <summary>
            /// Группа "ACC" разрешена ли обработка координат.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Enable Automatic Coordinates Control")]
            public bool Enabled
            {
                get
                {
					// Enabled only switches the ACC group on or off; the presets and attach point
					// below are read and written whether it is on or off.
					return m_obj.Enabled;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccEnable, value );
                }
            }

            /// <summary>
            /// Группа "ACC" тип используемого профиля ACC.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Active Profile")]
            public eAccProfileType ActiveProfile
            {
                get
                {
					// Exposes only the Type of the active profile, not the profile object.
					return m_obj.ActiveProfile.Type;
                }
                set
                {
					// The setter maps the enum back to a profile through domAcc.Profiles[value], a
					// member of the domAcc type itself rather than of m_obj, and sends that
					// profile with AccActiveProfile.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccActiveProfile, domAcc.Profiles[value] );
                }
            }

            /// <summary>
            /// Merging is allowed for every value except a preset wrapper whose type is missing
            /// from the other file's active profile. A preset is matched against the three wrappers
            /// held here to choose which dictionary of the opposite profile to check, and the key
            /// checked is this side's preset type. Example: if Preset5axisType here is absent from
            /// the opposite Presets5axis, merging Preset5axis returns false.
            /// </summary>
            public override bool IsMergeAvailable(domOptfile a_oppositeOptfile, IWrapper a_oppositeObject, string a_propertyName, object a_value)
            {
                // The as cast gives null for any other value type, and also for null itself, so
                // all of those cases reach the early true.
                var preset = a_value as domACCPresetWrapper;
                if (preset == null)
                    return true;

                // The opposite file's currently active profile is used, so the result depends on
                // which profile is active there at the moment of the call; changing ActiveProfile
                // on that side first can change the answer.
                var profile = a_oppositeOptfile.ACC.ActiveProfile;
                if (preset == m_preset3axis)
                    return profile.Presets3axis.ContainsKey(m_obj.Preset3axisType);
                if (preset == m_preset3plus2)
                    return profile.Presets3plus2.ContainsKey(m_obj.Preset3plus2axisType);
                if (preset == m_preset5axis)
                    return profile.Presets5axis.ContainsKey(m_obj.Preset5axisType);
                
                // A preset wrapper that matches none of the three held here is allowed.
                return true;
            }

            /// <summary>
            /// Группа "ACC" преднастройка для 3-осевой обработки.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Preset 3-Axis")]
            public domACCPresetWrapper Preset3axis
            {
                get
                {
                    return m_preset3axis;
                }
                set
                {
					// Only PresetType of the assigned wrapper is sent. This is the same type that
					// IsMergeAvailable checks against the target's active profile.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccPreset3Axis, value.PresetType );
                }
            }

            /// <summary>
            /// Группа "ACC" преднастройка для 3+2 осевой обработки.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Preset 3 + 2")]
            public domACCPresetWrapper Preset3plus2
            {
                get
                {
                    return m_preset3plus2;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccPreset3Plus2, value.PresetType );
                }
            }

            /// <summary>
            /// Группа "ACC" преднастройка для 5-осевой обработки.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Preset 5-Axis")]
            public domACCPresetWrapper Preset5axis
            {
                get
                {
                    return m_preset5axis;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccPreset5Axis, value.PresetType );
                }
            }

            /// <summary>
            /// Группа "ACC" точка крепления станка.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Machine Attach Point")]
            public eMachineAttachPoint MachineAttachPoint
            {
                get
                {
					return m_obj.MachineAttachPoint;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccMachineAttachPoint, value );
                }
            }

            /// <summary>
            /// Группа "ACC" принудительное позиционирование точки крепления.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Force Attach Point to Tool Tip for 3-axis programs")]
            public bool Mapo3AxisToolTip
            {
                get
                {
					// Mapo3AxisToolTip is the model name behind the "Force Attach Point to Tool
					// Tip" option, and the command id uses the same spelling.
					return m_obj.Mapo3AxisToolTip;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccMapo3AxisToolTip, value );
                }
            }

            /// <summary>
            /// Группа "ACC" автоматическое определение режима работы осей.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Smart Axis Mode Detection")]
            public bool SmartAxisModeDetection
            {
                get
                {
					return m_obj.SmartAxisModeDetection;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.AccSmartAxisModeDetection, value );
                }
            }
            #endregion
        }

        /// <summary>
        /// Враппер для группы "Многоосевая обработка"
        /// </summary>
        public class domMultiAxisWrapper : domWrapperBase
        {
            /// <summary>
            /// Объект постпроцессора, свойства которого используются.
            /// </summary>
            private domOptfile m_obj;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domMultiAxisWrapper(domOptfile a_obj)
            {
                // Keeps the whole option file because the properties below read two parts of it:
                // Multiaxis for the linearisation, workplane and Euler settings, and
                // RetractReconfigure for the limit, retract and plunge settings.
                m_obj = a_obj;
            }

            #region Свойства

            /// <summary>
            /// Режим линеаризации многоосевых перемещений.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Linearise Multi-Axis Move")]
            public eLinearisation Linearisation
            {
                get
                {
					// Linearisation is an eLinearisation mode, unlike the bool LinearisationMethod
					// of the arcs group; the two are separate settings with separate commands.
					return m_obj.Multiaxis.Linearisation;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisLinearisation, value );
                }
            }

            /// <summary>
            /// Линеаризовать ли перемещения встыковки
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Linearise Join Up Moves")]
            public bool LineariseJoinUpMoves
            {
                get
                {
					// LineariseJoinUpMoves is read from Multiaxis, and its command id has no
					// Multiaxis prefix.
					return m_obj.Multiaxis.LineariseJoinUpMoves;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.LineariseJoinUpMoves, value );
                }
            }

            /// <summary>
            /// Смена ориентации инструмента больше заданного угла
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Maximum Machine's Angle Change")]
            public double MaximumMachinesAngleChange
            {
                get
                {
					return m_obj.Multiaxis.MaximumMachinesAngleChange;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MaximumMachinesAngleChange, value );
                }
            }

            /// <summary>
            ///  Линеаризовать первое перемещение
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Linearise First Move")]
            public bool LineariseFirstMove
            {
                get
                {
					return m_obj.Multiaxis.LineariseFirstMove;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.LineariseFirstMove, value );
                }
            }

            /// <summary>
            /// Поведение при вращении.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Rotation Response Behaviour")]
            public eRotationResponseBehaviour RotationResponseBehaviour
            {
                get
                {
					return m_obj.Multiaxis.RotationResponseBehaviour;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RotationResponseBehaviour, value );
                }
            }

            /// <summary>
            ///  Постоянная скорость резания (поддерживаемо не всеми контроллерами)
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use Constant Surface Speed")]
            public bool UseConstantSurfaceSpeed
            {
                get
                {
					return m_obj.Multiaxis.UseConstantSurfaceSpeed;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisUseConstantSurfaceSpeed, value );
                }
            }

            /// <summary>
            ///  Корректирующее движение для обнуления осей.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Adjustment Move For Axial Reset")]
            public bool AdjustmentMoveForAxialReset
            {
                get
                {
					return m_obj.Multiaxis.AdjustmentMoveForAxialReset;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisAdjustmentMoveForAxialReset, value );
                }
            }

            /// <summary>
            /// Обрабатывать нулевые оси.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Reset Axes")]
            public eResetAxes ResetAxes
            {
                get
                {
					return m_obj.Multiaxis.ResetAxes;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisResetAxes, value );
                }
            }

            /// <summary>
            /// Использовать поворотные оси для позиционирования.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Use Rotary Axes for Positioning")]
            public bool UseRotaryAxesForPositioning
            {
                get
                {
					return m_obj.Multiaxis.UseRotaryAxesForPositioning;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisUseRotaryAxesForPositioning, value );
                }
            }

            /// <summary>
            /// Достижение углового ограничения.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("At Angular Limits")]
            public eAngularLimitAction AngularLimitAction
            {
                get
                {
					// From here on, the source switches to RetractReconfigure and the command ids
					// mostly carry the Retract prefix.
					return m_obj.RetractReconfigure.AngularLimitAction;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractAngularLimitAction, value );
                }
            }

            /// <summary>
            ///  Минимизировать число оборотов.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Minimize Rotations")]
            public bool MinRotation
            {
                get
                {
					// MinRotation and RotationsLimit are separate RetractReconfigure settings;
					// switching MinRotation off does not reset RotationsLimit here.
					return m_obj.RetractReconfigure.MinRotation;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractMinRotation, value );
                }
            }


            /// <summary>
            /// Ограничение числа оборотов.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Rotations Limit")]
            public int RotationsLimit
            {
                get
                {
					// RotationsLimit is an int. The value goes to RetractRotationsLimit without a
					// range check, so zero or negative counts are passed on as given.
					return m_obj.RetractReconfigure.RotationsLimit;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractRotationsLimit, value );
                }
            }


            /// <summary>
            ///  Режим смены конфигурации
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Reconfiguration Mode")]
            public eReconfigureMode ReconfigureMode
            {
                get
                {
					return m_obj.RetractReconfigure.ReconfigureMode;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractReconfigureMode, value );
                }
            }


            /// <summary>
            /// Безопасное расстояние извлечения
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Withdrawal Distance")]
            public double WithdrawalDistance
            {
                get
                {
					// WithdrawalDistance and WithdrawalDistanceAutomatic are separate settings
					// written by separate commands; setting the distance does not clear the
					// automatic flag here.
					return m_obj.RetractReconfigure.WithdrawalDistance;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractWithdrawalDistance, value );
                }
            }


            /// <summary>
            /// Безопасное расстояние извлечения автоматическое определение
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Withdrawal Distance Automatic")]
            public bool WithdrawalDistanceAutomatic
            {
                get
                {
					return m_obj.RetractReconfigure.WithdrawalDistanceAutomatic;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractWithdrawalDistanceAutomatic, value );
                }
            }


            /// <summary>
            /// Линеаризовать перемещения извлечения и смены конфигурации.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Linearise Retract and Reconfigure Moves")]
            public bool LineariseRetractReconfigureMoves
            {
                get
                {
					// Although it lives in RetractReconfigure, this setting's command id is
					// LineariseRetractReconfigureMoves, with no Retract prefix.
					return m_obj.RetractReconfigure.LineariseRetractReconfigureMoves;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.LineariseRetractReconfigureMoves, value );
                }
            }

            /// <summary>
            /// Уменьшение до указанного процента дистанции движения врезания
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Percentage of Plunge Distance")]
            public double PlungeDistance
            {
                get
                {
					// PlungeDistance is a percentage according to its display name but is stored
					// as a plain double; no scaling happens in this wrapper.
					return m_obj.RetractReconfigure.PlungeDistance;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.RetractPlungeDistance, value );
                }
            }

            /// <summary>
            /// Подача при извлечении
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Retract Feed Rate")]
            public object RetractFeedrate
            {
                // The property is typed object because it carries one of two kinds of value: the
                // specific retract feed rate when UseSpecificRetractFeedrate is set, or the
                // localized text Strings.sUseCLDATASkimRate, meaning the CLDATA rate is used.
                get
                {
                    if (m_obj.RetractReconfigure.UseSpecificRetractFeedrate)
                    {
                        return m_obj.RetractReconfigure.RetractFeedrateSpecific;
                    }
                    else
                    {
                        // When the specific rate is off, the stored RetractFeedrateSpecific is not
                        // shown at all, so two files that differ only in that unused number return
                        // the same text.
                        return Strings.sUseCLDATASkimRate;
                    }
                }
                set
                {
					// The setter decides by the string form of value. Anything other than the
					// sentinel text turns the specific rate on and sends value as the rate. The
					// sentinel turns it off and resends the current RetractFeedrateSpecific, so
					// the stored number is kept. The current flag and rate follow as the last two
					// arguments. Example: value 250.0 sends true, 250.0. ToString is called on
					// value, so it must not be null.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ComparerRetractFeedrate,
						( value.ToString() != Strings.sUseCLDATASkimRate ), ( value.ToString() != Strings.sUseCLDATASkimRate ) ? value : m_obj.RetractReconfigure.RetractFeedrateSpecific, m_obj.RetractReconfigure.UseSpecificRetractFeedrate, m_obj.RetractReconfigure.RetractFeedrateSpecific );
                }
            }

            /// <summary>
            /// Подача при врезании
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Plunge Feed Rate")]
            public object PlungeFeedrate
            {
                // The plunge feed rate follows the same two-form scheme, with its own sentinel
                // Strings.sUseCLDATAPlungeRate, which is distinct from the retract sentinel; the
                // two texts must not be swapped between the properties.
                get
                {
                    if (m_obj.RetractReconfigure.UseSpecificPlungeFeedrate)
                    {
                        return m_obj.RetractReconfigure.PlungeFeedrateSpecific;
                    }
                    else
                    {
                        return Strings.sUseCLDATAPlungeRate;
                    }
                }
                set
                {
					// Same decision as RetractFeedrate: a non-sentinel value enables the specific
					// plunge rate and becomes it, while the sentinel disables it and keeps
					// PlungeFeedrateSpecific. The current flag and rate are passed last under
					// ComparerRetractPlungeFeedrate.
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.ComparerRetractPlungeFeedrate,
						( value.ToString() != Strings.sUseCLDATAPlungeRate ), ( value.ToString() != Strings.sUseCLDATAPlungeRate ) ? value : m_obj.RetractReconfigure.PlungeFeedrateSpecific, m_obj.RetractReconfigure.UseSpecificPlungeFeedrate, m_obj.RetractReconfigure.PlungeFeedrateSpecific );
                }
            }

            /// <summary>
            /// Метод вычисления рабочей плоскости.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Calculation Method")]
            public eWorkplaneDefinition CalculationMethod
            {
                get
                {
					// CalculationMethod reads Multiaxis.WorkplaneDefinition and writes
					// MultiaxisWorkplaneDefinition; the property name and the model name differ.
					return m_obj.Multiaxis.WorkplaneDefinition;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisWorkplaneDefinition, value );
                }
            }

            /// <summary>
            /// Источник информации о положении рабочей плоскости.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Workplane Source")]
            public eWorkplaneSource WorkplaneSource
            {
                get
                {
					// WorkplaneSource and CalculationMethod are independent enums in Multiaxis;
					// each write sends one command, so changing both needs two assignments.
					return m_obj.Multiaxis.WorkplaneSource;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisWorkplaneSource, value );
                }
            }

            /// <summary>
            /// Углы Эйлера рабочей плоскости на основе ITV.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Workplane Euler Angles Based On Itv")]
            public bool WorkplaneEulerAnglesBasedOnItv
            {
                get
                {
					return m_obj.Multiaxis.WorkplaneEulerAnglesBasedOnItv;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.WorkplaneEulerAnglesBasedOnItv, value );
                }
            }

            /// <summary>
            /// Не учитывать смещение рабочей плоскости, определенной в файле траектории.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Ignore Toolpath Workplane Shift")]
            public bool IgnoreToolpathWorkplaneShift
            {
                get
                {
					return m_obj.Multiaxis.IgnoreToolpathWorkplaneShift;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisIgnoreToolpathWorkplaneShift, value );
                }
            }

            /// <summary>
            /// Конвенция угла Эйлера.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Euler Convention")]
            public eEulerConventions EulerConvention
            {
                get
                {
					// EulerConvention selects the convention as an eEulerConventions value; the
					// unit of the angles is the separate EulerAngleStyle below.
					return m_obj.Multiaxis.EulerConvention;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisEulerConvention, value );
                }
            }

            /// <summary>
            /// Единица измерения углов Эйлера.
            /// </summary>

            [Comparable]
            [AllowMerge]
            [DisplayName("Euler Angles Style")]
            public eAngleStyles EulerAngleStyle
            {
                get
                {
					// EulerAngleStyle shares the eAngleStyles type with ArcAngleStyle, but each is
					// a separate setting with its own command.
					return m_obj.Multiaxis.EulerAngleStyle;
                }
                set
                {
					domModificationManagerEx.ExecuteCommand( Modifier, eModificationCommand.MultiaxisEulerAngleStyle, value );
                }
            }

            #endregion
        }

        /// <summary>
        /// Враппер для группы "Channels/Runtime events"
        /// </summary>
        public class domRuntimeEventsWrapper : domWrapperList<domRuntimeEventsWrapper.domSingleRuntimeEventWrapper>
        {
            /// <summary>
            /// The runtime event collection of the file; its Values are wrapped anew on each List
            /// read.
            /// </summary>
            private domRunTimeEventList m_obj;

            /// <summary>
            /// Конструктор.
            /// </summary>
            /// <param name="a_obj">Параметры генерации.</param>
            public domRuntimeEventsWrapper(domRunTimeEventList a_obj)
            {
                // Unlike the other groups, this wrapper is itself a list: it derives from
                // domWrapperList and supplies its elements through the List override instead of
                // through properties.
                m_obj = a_obj;
            }

            /// <summary>
            /// Builds a new list on each access from m_obj.Values, wrapping every event and sorting
            /// by Name, so the order follows the "[Id] Description" text rather than the
            /// collection's order. Edits to the returned list are not written back; a later read
            /// starts again from the model.
            /// </summary>
            public override List<domSingleRuntimeEventWrapper> List
            {
                get
                {
                    return new List<domSingleRuntimeEventWrapper>(m_obj.Values.Select(o => new domSingleRuntimeEventWrapper(o)).OrderBy(o => o.Name));
                }
            }

            /// <summary>
            /// Враппер отдельного события.
            /// </summary>
            [AllowMerge]
            public class domSingleRuntimeEventWrapper : domWrapperBase
            {
                private domRunTimeEvent m_obj;

                /// <summary>
                /// Holds the event reference; Name and Value format it on every read.
                /// </summary>
                public domSingleRuntimeEventWrapper(domRunTimeEvent a_obj)
                {
                    m_obj = a_obj;
                }

                /// <summary>
                /// Имя
                /// </summary>

                [AllowMerge]
                [Comparable]
                [ListElementIdentifier]
                public string Name
                {
                    get
                    {
                        // Name combines Id and Description. For example, Id 7 with description
                        // "Tool break" gives "[7] Tool break". Because sorting is by this text, Id
                        // 10 sorts before Id 7, since the character 1 comes before 7.
                        return $"[{m_obj.Id}] {m_obj.Description}";
                    }
                }

                /// <summary>
                /// Состояние
                /// </summary>

                [Comparable]
                [AllowMerge]
                [ItemValue]
                public string Value
                {
                    get
                    {
                        // Only the Warning value carries a level, so the level is added only then,
                        // e.g. "Warning (Level 2)", and a level difference shows up in comparison.
                        if (m_obj.Value == eRuntimeEventValue.Warning)
                        {
                            return m_obj.Value + string.Format(" (Level {0})", m_obj.Level);
                        }
                        else
                        {
                            // Every other value is its plain enum name, so a level stored on a
                            // non-warning event is not part of the text.
                            return m_obj.Value.ToString();
                        }
                    }
                }

                /// <summary>
                /// Copy does not use ExecuteCommand. It invokes the supplied a_execMC with
                /// RunTimeEventLevel, targeting the event with the same Id in
                /// a_optfile.RunTimeEvents, and sends only this side's Level, not its Value.
                /// </summary>
                public override void Copy(domOptfile a_optfile, IWrapper a_oppositeObject, MCExecutor a_execMC)
                {
                    a_execMC.Invoke(eModificationCommand.RunTimeEventLevel, a_optfile.RunTimeEvents[m_obj.Id], m_obj.Level);
                }

                public override void Remove(params object[] a_params)
                {
                    // The element to remove comes from a_params[0], not from this instance. It
                    // must be a domSingleRuntimeEventWrapper; otherwise the as cast gives null and
                    // reading m_obj throws, and an empty a_params throws before that. Reading
                    // another instance's private m_obj is allowed because both belong to the same
                    // class.
                    domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RunTimeEventRemove, (a_params[0] as domSingleRuntimeEventWrapper).m_obj);
                }
            }
        }

        #endregion

        #region Закрытые поля

        /// <summary>
        /// Поле "Общие".
        /// </summary>
        private domGeneralWrapper m_general;

        /// <summary>
        /// Поле "Скорости перемещений".
        /// </summary>
        private domFeedRatesWrapper m_feedRates;

        /// <summary>
        /// Поле "Дуги и сплайны".
        /// </summary>
        private domArcsAndSplinesWrapper m_arcsAndSplines;

        /// <summary>
        /// Поле "Циклы засверливания (канленые циклы)".
        /// </summary>
        private domCannedCyclesWrapper m_drilling;

        /// <summary>
        /// Поле "Автоматический контроль координат".
        /// </summary>
        private domACCWrapper m_ACC;

        /// <summary>
        /// Поле "Многоосевая обработка".
        /// </summary>
        private domMultiAxisWrapper m_multiAxis;

        /// <summary>
        /// Поле "Встыковка".
        /// </summary>
        private domJoinUpWrapper m_joinup;

        /// <summary>
        /// Поле "Channels/Runtime events".
        /// </summary>
        private domRuntimeEventsWrapper m_errorResponse;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="a_optFile">Параметры генерации.</param>
        public domProgramGenerationWrapper(domOptfile a_optFile)
        {
            // All eight groups are built from the same a_optFile, and each stores the part it
            // needs, so the wrappers stay tied to this file's live objects. General and MultiAxis
            // get the whole file because their properties span several sections.
            m_general = new domGeneralWrapper(a_optFile);
            // Feed rates get only the General section, which the General group wrapper also reads
            // through its own reference to the file.
            m_feedRates = new domFeedRatesWrapper(a_optFile.General);
            m_arcsAndSplines = new domArcsAndSplinesWrapper(a_optFile.ArcsSplines);
            // Drilling needs the whole file for both CannedCycles and the drilling parameter list,
            // which is copied into its wrapper list at this point.
            m_drilling = new domCannedCyclesWrapper(a_optFile);
            m_ACC = new domACCWrapper(a_optFile.ACC);
            // m_joinup is built before m_multiAxis, the reverse of the field order. No wrapper
            // here is given another wrapper, so the order does not affect what each one holds.
            m_joinup = new domJoinUpWrapper(a_optFile);
            m_multiAxis = new domMultiAxisWrapper(a_optFile);            
            // Runtime events get the RunTimeEvents collection itself, which
            // domRuntimeEventsWrapper reads afresh on every List access.
            m_errorResponse = new domRuntimeEventsWrapper(a_optFile.RunTimeEvents);
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Группа "Общие".
        /// </summary>

        [Comparable]
        [AllowMerge]
        [DisplayName("General")]
        public domGeneralWrapper General
        {
            // Only General is marked AllowMerge at group level; the other groups are Comparable
            // only, with merge marked on their individual properties.
            get
            {
                return m_general;
            }
        }

        /// <summary>
        /// Группа "Скорости перемещений".
        /// </summary>

        [Comparable]
        [DisplayName("Feed Rates")]
        public domFeedRatesWrapper FeedRates
        {
            // Each group getter returns the instance made in the constructor, so repeated reads
            // give the same object. There are no setters at group level, so none of these
            // instances is ever replaced.
            get
            {
                return m_feedRates;
            }
        }

        /// <summary>
        /// Группа "Дуги и сплайны".
        /// </summary>

        [Comparable]
        [DisplayName("Arcs And Splines")]
        public domArcsAndSplinesWrapper ArcsAndSplines
        {
            get
            {
                return m_arcsAndSplines;
            }
        }

        /// <summary>
        /// Группа "Циклы засверливания (канленые циклы)".
        /// </summary>

        [Comparable]
        [DisplayName("Drilling")]
        public domCannedCyclesWrapper Drilling
        {
            get
            {
                return m_drilling;
            }
        }

        /// <summary>
        /// Группа "Автоматический контроль координат".
        /// </summary>

        [Comparable]
        [DisplayName("ACC")]
        public domACCWrapper ACC
        {
            get
            {
                return m_ACC;
            }
        }

        /// <summary>
        /// Группа "Многоосевая обработка".
        /// </summary>

        [Comparable]
        [DisplayName("Multi-Axis")]
        public domMultiAxisWrapper MultiAxis
        {
            get
            {
                return m_multiAxis;
            }
        }

        /// <summary>
        /// Вкладка "Встыковка".
        /// </summary>

        [Comparable]
        [DisplayName("Join Up")]
        public domJoinUpWrapper JoinUp
        {
            get
            {
                return m_joinup;
            }
        }

        /// <summary>
        /// Группа "Channels/Runtime events".
        /// </summary>

        [Comparable]
        [DisplayName("Error Response")]
        public domRuntimeEventsWrapper ErrorResponse
        {
            // ErrorResponse is displayed as "Error Response" but exposes the runtime events list
            // wrapper built from RunTimeEvents.
            get
            {
                return m_errorResponse;
            }
        }

        #endregion

    }
}
