using System;
using System.Collections;

namespace jaltaRen.RDL {
    /// <summary>
    /// Typed list over ArrayList, the base of the report definition's element collections below:
    /// each field of an RDL type gathers its repeated child elements of one type in one of these.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TypedCollection<T>: System.Collections.ArrayList {
        public T Add(T obj) {
            base.Add(obj);
            return obj;
        }
        public void Insert(int index, T obj) {
            base.Insert(index, obj);
        }
        public void Remove(T obj) {
            base.Remove(obj);
        }
        public T this[int index] {
            get { return (T)base[index]; }
            set { base[index] = value; }
        }
    }
    /// <summary>
    /// A collection whose parameterless Add appends a new element (the first value of an enum,
    /// false for bool) and returns it, so the caller can fill in the entry already in the list.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class NewItemCollection<T>: TypedCollection<T> where T: new() {
        public T Add() {
            return this.Add(new T());
        }
    }
    [Serializable()] public class ActionTypeCollection: NewItemCollection<ActionType> { }
    [Serializable()] public class AllowBlankCollection: NewItemCollection<bool> { }
    [Serializable()] public class AuthorCollection: TypedCollection<string> { }
    [Serializable()] public class AxisTypeCollection: NewItemCollection<AxisType> { }
    [Serializable()] public class BackgroundColorCollection: TypedCollection<string> { }
    [Serializable()] public class BackgroundGradientEndColorCollection: TypedCollection<string> { }
    [Serializable()] public class BackgroundImageTypeCollection: NewItemCollection<BackgroundImageType> { }
    [Serializable()] public class BackgroundRepeatCollection: TypedCollection<string> { }
    [Serializable()] public class BodyTypeCollection: NewItemCollection<BodyType> { }
    [Serializable()] public class BookmarkCollection: TypedCollection<string> { }
    [Serializable()] public class BookmarkLinkCollection: TypedCollection<string> { }
    [Serializable()] public class BorderColorStyleWidthTypeCollection: NewItemCollection<BorderColorStyleWidthType> { }
    [Serializable()] public class BottomCollection: TypedCollection<string> { }
    [Serializable()] public class BottomMarginCollection: TypedCollection<string> { }
    [Serializable()] public class CalendarCollection: TypedCollection<string> { }
    [Serializable()] public class CanGrowCollection: NewItemCollection<bool> { }
    [Serializable()] public class CaptionCollection: TypedCollection<string> { }
    [Serializable()] public class CaseSensitivityCollection: NewItemCollection<CaseSensitivity> { }
    [Serializable()] public class CategoryAxisTypeCollection: NewItemCollection<CategoryAxisType> { }
    [Serializable()] public class CategoryGroupingTypeCollection: NewItemCollection<CategoryGroupingType> { }
    [Serializable()] public class CategoryGroupingsTypeCollection: NewItemCollection<CategoryGroupingsType> { }
    [Serializable()] public class CellDataElementNameCollection: TypedCollection<string> { }
    [Serializable()] public class CellDataElementOutputCollection: NewItemCollection<CellDataElementOutput> { }
    [Serializable()] public class ChartDataTypeCollection: NewItemCollection<ChartDataType> { }
    [Serializable()] public class ChartElementOutputCollection: NewItemCollection<ChartElementOutput> { }
    [Serializable()] public class ChartTypeCollection: NewItemCollection<ChartType> { }
    [Serializable()] public class ClassTypeCollection: NewItemCollection<ClassType> { }
    [Serializable()] public class ClassesTypeCollection: NewItemCollection<ClassesType> { }
    [Serializable()] public class CodeCollection: TypedCollection<string> { }
    [Serializable()] public class CodeModuleCollection: TypedCollection<string> { }
    [Serializable()] public class ColSpanCollection: NewItemCollection<uint> { }
    [Serializable()] public class ColorCollection: TypedCollection<string> { }
    [Serializable()] public class ColumnGroupingsTypeCollection: NewItemCollection<ColumnGroupingsType> { }
    [Serializable()] public class ColumnSpacingCollection: TypedCollection<string> { }
    [Serializable()] public class ColumnsCollection: NewItemCollection<uint> { }
    [Serializable()] public class ConnectStringCollection: TypedCollection<string> { }
    [Serializable()] public class ConnectionPropertiesTypeCollection: NewItemCollection<ConnectionPropertiesType> { }
    [Serializable()] public class CornerTypeCollection: NewItemCollection<CornerType> { }
    [Serializable()] public class CustomPropertiesTypeCollection: NewItemCollection<CustomPropertiesType> { }
    [Serializable()] public class CustomPropertyTypeCollection: NewItemCollection<CustomPropertyType> { }
    [Serializable()] public class CustomReportItemTypeCollection: NewItemCollection<CustomReportItemType> { }
    [Serializable()] public class DataCellTypeCollection: NewItemCollection<DataCellType> { }
    [Serializable()] public class DataCollectionNameCollection: TypedCollection<string> { }
    [Serializable()] public class DataElementNameCollection: TypedCollection<string> { }
    [Serializable()] public class DataElementStyleCollection: NewItemCollection<DataElementStyle> { }
    [Serializable()] public class DataFieldCollection: TypedCollection<string> { }
    [Serializable()] public class DataGroupingTypeCollection: NewItemCollection<DataGroupingType> { }
    [Serializable()] public class DataGroupingsTypeCollection: NewItemCollection<DataGroupingsType> { }
    [Serializable()] public class DataInstanceElementOutputCollection: NewItemCollection<DataInstanceElementOutput> { }
    [Serializable()] public class DataInstanceNameCollection: TypedCollection<string> { }
    [Serializable()] public class DataLabelTypeCollection: NewItemCollection<DataLabelType> { }
    [Serializable()] public class DataPointTypeCollection: NewItemCollection<DataPointType> { }
    [Serializable()] public class DataProviderCollection: TypedCollection<string> { }
    [Serializable()] public class DataRowGroupingsTypeCollection: NewItemCollection<DataRowGroupingsType> { }
    [Serializable()] public class DataRowTypeCollection: NewItemCollection<DataRowType> { }
    [Serializable()] public class DataRowsTypeCollection: NewItemCollection<DataRowsType> { }
    [Serializable()] public class DataSchemaCollection: TypedCollection<string> { }
    [Serializable()] public class DataSetNameCollection: TypedCollection<string> { }
    [Serializable()] public class DataSetReferenceTypeCollection: NewItemCollection<DataSetReferenceType> { }
    [Serializable()] public class DataSetTypeCollection: NewItemCollection<DataSetType> { }
    [Serializable()] public class DataSetsTypeCollection: NewItemCollection<DataSetsType> { }
    [Serializable()] public class DataSourceNameCollection: TypedCollection<string> { }
    [Serializable()] public class DataSourceReferenceCollection: TypedCollection<string> { }
    [Serializable()] public class DataSourceTypeCollection: NewItemCollection<DataSourceType> { }
    [Serializable()] public class DataSourcesTypeCollection: NewItemCollection<DataSourcesType> { }
    [Serializable()] public class DataTransformCollection: TypedCollection<string> { }
    [Serializable()] public class DataTypeCollection: NewItemCollection<DataType> { }
    [Serializable()] public class DataValuesTypeCollection: NewItemCollection<DataValuesType> { }
    [Serializable()] public class DefaultCollection: TypedCollection<string> { }
    [Serializable()] public class DepthRatioCollection: NewItemCollection<uint> { }
    [Serializable()] public class DescriptionCollection: TypedCollection<string> { }
    [Serializable()] public class DetailDataCollectionNameCollection: TypedCollection<string> { }
    [Serializable()] public class DetailDataElementOutputCollection: NewItemCollection<DetailDataElementOutput> { }
    [Serializable()] public class DetailsTypeCollection: NewItemCollection<DetailsType> { }
    [Serializable()] public class DirectionCollection: NewItemCollection<Direction> { }
    [Serializable()] public class DrawingStyleCollection: NewItemCollection<DrawingStyle> { }
    [Serializable()] public class DynamicCategoriesTypeCollection: NewItemCollection<DynamicCategoriesType> { }
    [Serializable()] public class DynamicColumnsRowsTypeCollection: NewItemCollection<DynamicColumnsRowsType> { }
    [Serializable()] public class DynamicSeriesTypeCollection: NewItemCollection<DynamicSeriesType> { }
    [Serializable()] public class EmbeddedImageTypeCollection: NewItemCollection<EmbeddedImageType> { }
    [Serializable()] public class EnabledCollection: NewItemCollection<bool> { }
    [Serializable()] public class FieldTypeCollection: NewItemCollection<FieldType> { }
    [Serializable()] public class FieldsTypeCollection: NewItemCollection<FieldsType> { }
    [Serializable()] public class FillPageCollection: NewItemCollection<bool> { }
    [Serializable()] public class FilterExpressionCollection: TypedCollection<string> { }
    [Serializable()] public class FilterTypeCollection: NewItemCollection<FilterType> { }
    [Serializable()] public class FilterValueCollection: TypedCollection<string> { }
    [Serializable()] public class FilterValuesTypeCollection: NewItemCollection<FilterValuesType> { }
    [Serializable()] public class FiltersTypeCollection: NewItemCollection<FiltersType> { }
    [Serializable()] public class FixedHeaderCollection: NewItemCollection<bool> { }
    [Serializable()] public class FontFamilyCollection: TypedCollection<string> { }
    [Serializable()] public class FontStyleCollection: TypedCollection<string> { }
    [Serializable()] public class FontWeightCollection: TypedCollection<string> { }
    [Serializable()] public class FooterTypeCollection: NewItemCollection<FooterType> { }
    [Serializable()] public class FormatCollection: TypedCollection<string> { }
    [Serializable()] public class GapDepthCollection: NewItemCollection<uint> { }
    [Serializable()] public class GroupExpressionCollection: TypedCollection<string> { }
    [Serializable()] public class GroupExpressionsTypeCollection: NewItemCollection<GroupExpressionsType> { }
    [Serializable()] public class GroupingTypeCollection: NewItemCollection<GroupingType> { }
    [Serializable()] public class GroupsBeforeRowHeadersCollection: NewItemCollection<uint> { }
    [Serializable()] public class HeaderTypeCollection: NewItemCollection<HeaderType> { }
    [Serializable()] public class HeightCollection: TypedCollection<string> { }
    [Serializable()] public class HeightRatioCollection: NewItemCollection<uint> { }
    [Serializable()] public class HiddenCollection: NewItemCollection<bool> { }
    [Serializable()] public class ImageDataCollection: TypedCollection<string> { }
    [Serializable()] public class InclinationCollection: TypedCollection<string> { }
    [Serializable()] public class InitialStateCollection: TypedCollection<string> { }
    [Serializable()] public class InstanceNameCollection: TypedCollection<string> { }
    [Serializable()] public class IntegratedSecurityCollection: NewItemCollection<bool> { }
    [Serializable()] public class InteractiveHeightCollection: TypedCollection<string> { }
    [Serializable()] public class InteractiveWidthCollection: TypedCollection<string> { }
    [Serializable()] public class InterlacedCollection: NewItemCollection<bool> { }
    [Serializable()] public class KanatypeSensitivityCollection: NewItemCollection<KanatypeSensitivity> { }
    [Serializable()] public class KeepTogetherCollection: NewItemCollection<bool> { }
    [Serializable()] public class LabelFieldCollection: TypedCollection<string> { }
    [Serializable()] public class LanguageCollection: TypedCollection<string> { }
    [Serializable()] public class LeftMarginCollection: TypedCollection<string> { }
    [Serializable()] public class LegendTypeCollection: NewItemCollection<LegendType> { }
    [Serializable()] public class LineHeightCollection: TypedCollection<string> { }
    [Serializable()] public class LinkToChildCollection: TypedCollection<string> { }
    [Serializable()] public class ListTypeCollection: NewItemCollection<ListType> { }
    [Serializable()] public class LogScaleCollection: NewItemCollection<bool> { }
    [Serializable()] public class MIMETypeCollection: TypedCollection<string> { }
    [Serializable()] public class MajorGridLinesTypeCollection: NewItemCollection<MajorGridLinesType> { }
    [Serializable()] public class MajorIntervalCollection: TypedCollection<string> { }
    [Serializable()] public class MajorTickMarksCollection: NewItemCollection<MajorTickMarks> { }
    [Serializable()] public class MarginCollection: NewItemCollection<bool> { }
    [Serializable()] public class MarkerTypeCollection: NewItemCollection<MarkerType> { }
    [Serializable()] public class MatrixCellTypeCollection: NewItemCollection<MatrixCellType> { }
    [Serializable()] public class MatrixColumnTypeCollection: NewItemCollection<MatrixColumnType> { }
    [Serializable()] public class MatrixColumnsTypeCollection: NewItemCollection<MatrixColumnsType> { }
    [Serializable()] public class MatrixRowTypeCollection: NewItemCollection<MatrixRowType> { }
    [Serializable()] public class MatrixTypeCollection: NewItemCollection<MatrixType> { }
    [Serializable()] public class MaxCollection: TypedCollection<string> { }
    [Serializable()] public class MergeTransactionsCollection: NewItemCollection<bool> { }
    [Serializable()] public class MinCollection: TypedCollection<string> { }
    [Serializable()] public class MinorGridLinesTypeCollection: NewItemCollection<MinorGridLinesType> { }
    [Serializable()] public class MinorIntervalCollection: TypedCollection<string> { }
    [Serializable()] public class MinorTickMarksCollection: NewItemCollection<MinorTickMarks> { }
    [Serializable()] public class MultiValueCollection: NewItemCollection<bool> { }
    [Serializable()] public class NameCollection: TypedCollection<string> { }
    [Serializable()] public class NoRowsCollection: TypedCollection<string> { }
    [Serializable()] public class NumeralLanguageCollection: TypedCollection<string> { }
    [Serializable()] public class NumeralVariantCollection: TypedCollection<string> { }
    [Serializable()] public class OmitCollection: TypedCollection<string> { }
    [Serializable()] public class OperatorCollection: NewItemCollection<Operator> { }
    [Serializable()] public class PaddingBottomCollection: TypedCollection<string> { }
    [Serializable()] public class PaddingLeftCollection: TypedCollection<string> { }
    [Serializable()] public class PaddingRightCollection: TypedCollection<string> { }
    [Serializable()] public class PaddingTopCollection: TypedCollection<string> { }
    [Serializable()] public class PageBreakAtEndCollection: NewItemCollection<bool> { }
    [Serializable()] public class PageHeaderFooterTypeCollection: NewItemCollection<PageHeaderFooterType> { }
    [Serializable()] public class PageHeightCollection: TypedCollection<string> { }
    [Serializable()] public class PageWidthCollection: TypedCollection<string> { }
    [Serializable()] public class ParameterTypeCollection: NewItemCollection<ParameterType> { }
    [Serializable()] public class ParameterValueTypeCollection: NewItemCollection<ParameterValueType> { }
    [Serializable()] public class ParameterValuesTypeCollection: NewItemCollection<ParameterValuesType> { }
    [Serializable()] public class ParametersTypeCollection: NewItemCollection<ParametersType> { }
    [Serializable()] public class ParentCollection: TypedCollection<string> { }
    [Serializable()] public class PerspectiveCollection: NewItemCollection<uint> { }
    [Serializable()] public class PointWidthCollection: NewItemCollection<uint> { }
    [Serializable()] public class PrintOnLastPageCollection: NewItemCollection<bool> { }
    [Serializable()] public class ProjectionModeCollection: NewItemCollection<ProjectionMode> { }
    [Serializable()] public class PromptCollection: TypedCollection<string> { }
    [Serializable()] public class QueryParameterTypeCollection: NewItemCollection<QueryParameterType> { }
    [Serializable()] public class QueryParametersTypeCollection: NewItemCollection<QueryParametersType> { }
    [Serializable()] public class QueryTypeCollection: NewItemCollection<QueryType> { }
    [Serializable()] public class RepeatWithCollection: TypedCollection<string> { }
    [Serializable()] public class ReportNameCollection: TypedCollection<string> { }
    [Serializable()] public class ReportParameterTypeCollection: NewItemCollection<ReportParameterType> { }
    [Serializable()] public class ReportParametersTypeCollection: NewItemCollection<ReportParametersType> { }
    [Serializable()] public class ReverseCollection: NewItemCollection<bool> { }
    [Serializable()] public class RightCollection: TypedCollection<string> { }
    [Serializable()] public class RotationCollection: TypedCollection<string> { }
    [Serializable()] public class RowGroupingTypeCollection: NewItemCollection<RowGroupingType> { }
    [Serializable()] public class RowGroupingsTypeCollection: NewItemCollection<RowGroupingsType> { }
    [Serializable()] public class ScalarCollection: NewItemCollection<bool> { }
    [Serializable()] public class SeriesGroupingTypeCollection: NewItemCollection<SeriesGroupingType> { }
    [Serializable()] public class SeriesGroupingsTypeCollection: NewItemCollection<SeriesGroupingsType> { }
    [Serializable()] public class ShadingCollection: NewItemCollection<Shading> { }
    [Serializable()] public class ShowGridLinesCollection: NewItemCollection<bool> { }
    [Serializable()] public class SizeCollection: TypedCollection<string> { }
    [Serializable()] public class SizingCollection: NewItemCollection<Sizing> { }
    [Serializable()] public class SortByTypeCollection: NewItemCollection<SortByType> { }
    [Serializable()] public class SortTargetCollection: TypedCollection<string> { }
    [Serializable()] public class SortingTypeCollection: NewItemCollection<SortingType> { }
    [Serializable()] public class SourceCollection: NewItemCollection<Source> { }
    [Serializable()] public class StaticCategoriesTypeCollection: NewItemCollection<StaticCategoriesType> { }
    [Serializable()] public class StaticCollection: NewItemCollection<bool> { }
    [Serializable()] public class StaticColumnTypeCollection: NewItemCollection<StaticColumnType> { }
    [Serializable()] public class StaticMemberTypeCollection: NewItemCollection<StaticMemberType> { }
    [Serializable()] public class StaticRowTypeCollection: NewItemCollection<StaticRowType> { }
    [Serializable()] public class StaticRowsTypeCollection: NewItemCollection<StaticRowsType> { }
    [Serializable()] public class StaticSeriesTypeCollection: NewItemCollection<StaticSeriesType> { }
    [Serializable()] public class StyleTypeCollection: NewItemCollection<StyleType> { }
    [Serializable()] public class SubreportTypeCollection: NewItemCollection<SubreportType> { }
    [Serializable()] public class SubtotalCollection: NewItemCollection<bool> { }
    [Serializable()] public class SubtotalTypeCollection: NewItemCollection<SubtotalType> { }
    [Serializable()] public class SubtypeCollection: NewItemCollection<Subtype> { }
    [Serializable()] public class TableCellTypeCollection: NewItemCollection<TableCellType> { }
    [Serializable()] public class TableCellsTypeCollection: NewItemCollection<TableCellsType> { }
    [Serializable()] public class TableColumnTypeCollection: NewItemCollection<TableColumnType> { }
    [Serializable()] public class TableColumnsTypeCollection: NewItemCollection<TableColumnsType> { }
    [Serializable()] public class TableGroupTypeCollection: NewItemCollection<TableGroupType> { }
    [Serializable()] public class TableGroupsTypeCollection: NewItemCollection<TableGroupsType> { }
    [Serializable()] public class TableRowTypeCollection: NewItemCollection<TableRowType> { }
    [Serializable()] public class TableRowsTypeCollection: NewItemCollection<TableRowsType> { }
    [Serializable()] public class TableTypeCollection: NewItemCollection<TableType> { }
    [Serializable()] public class TextDecorationCollection: TypedCollection<string> { }
    [Serializable()] public class TextboxTypeCollection: NewItemCollection<TextboxType> { }
    [Serializable()] public class ThreeDPropertiesTypeCollection: NewItemCollection<ThreeDPropertiesType> { }
    [Serializable()] public class TimeoutCollection: NewItemCollection<uint> { }
    [Serializable()] public class TitleTypeCollection: NewItemCollection<TitleType> { }
    [Serializable()] public class ToggleImageTypeCollection: NewItemCollection<ToggleImageType> { }
    [Serializable()] public class TopCollection: TypedCollection<string> { }
    [Serializable()] public class TransactionCollection: NewItemCollection<bool> { }
    [Serializable()] public class UnicodeBiDiCollection: TypedCollection<string> { }
    [Serializable()] public class UserSortTypeCollection: NewItemCollection<UserSortType> { }
    [Serializable()] public class ValidValuesTypeCollection: NewItemCollection<ValidValuesType> { }
    [Serializable()] public class ValueAxisTypeCollection: NewItemCollection<ValueAxisType> { }
    [Serializable()] public class ValueCollection: TypedCollection<string> { }
    [Serializable()] public class ValuesTypeCollection: NewItemCollection<ValuesType> { }
    [Serializable()] public class VerticalAlignCollection: TypedCollection<string> { }
    [Serializable()] public class VisibilityTypeCollection: NewItemCollection<VisibilityType> { }
    [Serializable()] public class VisibleCollection: NewItemCollection<bool> { }
    [Serializable()] public class WallThicknessCollection: NewItemCollection<uint> { }
    [Serializable()] public class WidthCollection: TypedCollection<string> { }
    [Serializable()] public class WidthSensitivityCollection: NewItemCollection<WidthSensitivity> { }
    [Serializable()] public class WritingModeCollection: TypedCollection<string> { }
}
