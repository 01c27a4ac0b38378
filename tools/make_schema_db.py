#!/usr/bin/env python3
"""Builds data/BaseStructures/SchemaDataBase.sqlite, the schema for the DataBase loading target
(data/InterLayerConfig.DataBase.xml), from the XML lists under data/BaseStructures, so that both
targets hold the same items. Tables and columns are the ones the InterLayer lists read.
Run from anywhere: python3 tools/make_schema_db.py"""
import os, sqlite3
import xml.etree.ElementTree as ET

BASE = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'data', 'BaseStructures')
DB = os.path.join(BASE, 'SchemaDataBase.sqlite')

def load(name):
    return ET.parse(os.path.join(BASE, name)).getroot()

def text(el, tag, default=''):
    e = el.find(tag)
    return default if e is None or e.text is None else e.text

def flag(value):
    return 'True' if value else 'False'

def region_mask(el):
    # InRegions as the string line "masterId-childMask;..." that DataBaseRegions.GetRegionsFromStringLine reads
    regs = el.find('InRegions')
    if regs is None:
        return ''
    return ';'.join('%s-%s' % (m.get('masterRegionId'), m.text) for m in regs.findall('childRegionMask'))

if os.path.exists(DB):
    os.remove(DB)
db = sqlite3.connect(DB)
sql = db.execute

def table(name, columns):
    sql('CREATE TABLE %s (%s)' % (name, ', '.join(columns)))

def insert(name, row):
    sql('INSERT INTO %s (%s) VALUES (%s)' % (name, ', '.join(row), ', '.join('?' * len(row))), list(row.values()))

# units and prefixes (the Name column holds the coded value)
units = {}
table('Units', ['Id INTEGER', 'Name TEXT', 'Display TEXT', 'Caption TEXT'])
table('UnitPrefixes', ['Id INTEGER', 'Name TEXT', 'CodedValue TEXT', 'DisplayValue TEXT', 'Factor TEXT'])
rules = load('AppRules.xml')
for u in rules.find('Units'):
    units[text(u, 'CodedValue')] = int(u.get('Id'))
    insert('Units', dict(Id=int(u.get('Id')), Name=text(u, 'CodedValue'), Display=text(u, 'DisplayValue'), Caption=text(u, 'Caption')))
prefixes = {}
for p in rules.find('Prefixes'):
    prefixes[text(p, 'CodedValue')] = int(p.get('Id'))
    insert('UnitPrefixes', dict(Id=int(p.get('Id')), Name=text(p, 'Name'), CodedValue=text(p, 'CodedValue'), DisplayValue=text(p, 'DisplayValue'), Factor=text(p, 'Factor')))

# parameter data types
bools = ['IsGeneralDataType', 'IsLanguageTranslatable', 'IsWizardDataType', 'IsInspectionTestDataType',
         'IsConvertableToValueWithUnit', 'IsAxesDataType', 'IsStreamDataType', 'HasKeyString']
table('RawDataType', ['Id INTEGER', 'DataType TEXT'] + ['%s TEXT' % b for b in bools])
table('RawDataTypePredefinedValues', ['Id INTEGER', 'Name TEXT', 'EnumValue INTEGER'])
table('RawDataTypeDefaultValues', ['DataTypeId INTEGER', 'Value TEXT'])
table('RawDataTypePredefinedConnections', ['DataTypeId INTEGER', 'PredefinedValueId INTEGER'])
for t in load('ParameterRawDataTypes.xml').findall('ParameterRawDataType'):
    props = t.find('BoolProperties')
    row = dict(Id=int(t.get('Id')), DataType=text(t, 'Name'))
    row.update({b: flag(props is not None and text(props, b) == 'true') for b in bools})
    insert('RawDataType', row)

# regions: master regions have no ParentRegion
table('DataBaseRegions', ['MaskId INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'MaskValue INTEGER', 'ParentRegion INTEGER'])
for m in load('DataBaseRegions.xml').find('DataBaseRegions'):
    insert('DataBaseRegions', dict(MaskId=int(m.get('Id')), Name=text(m, 'Name'), Caption=text(m, 'Caption'), Description=text(m, 'Description'), MaskValue=int(text(m, 'MaskValue')), ParentRegion=None))
    for c in m.find('ChildRegions'):
        insert('DataBaseRegions', dict(MaskId=int(c.get('Id')), Name=text(c, 'Name'), Caption=text(c, 'Caption'), Description=text(c, 'Description'), MaskValue=int(text(c, 'MaskValue')), ParentRegion=int(m.get('Id'))))

table('HeaderDatas', ['HeaderType TEXT', 'LastSavedDateTime TEXT'])
for header in ['Parameters', 'Measurements', 'MeasurementParameter', 'MeasurementResult', 'MeasurementLimit']:
    insert('HeaderDatas', dict(HeaderType=header, LastSavedDateTime='2026-01-01 00:00:00'))
table('GeneralNamedGroups', ['GroupTypeId INTEGER', 'GroupGuId TEXT', 'Name TEXT', 'Caption TEXT', 'Description TEXT'])
table('CustomFormulasConnections', ['FamilyId INTEGER', 'EntityId INTEGER', 'FormulaId INTEGER'])
table('DataDisplayBaseVersionRevisionInfo', ['LocalDbRevision INTEGER', 'OnLineDbRevision INTEGER'])
insert('DataDisplayBaseVersionRevisionInfo', dict(LocalDbRevision=1, OnLineDbRevision=1))

block_columns = ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'Visible TEXT', 'AllowCustomValues TEXT',
                 'AllowCustomDropDownValues TEXT', 'InRegionMask TEXT', 'IsGlobal TEXT', 'InstVisibleInSettings TEXT',
                 'InstEditableInSettings TEXT', 'InstVisibleLocal TEXT', 'InstEditableLocal TEXT', 'PcVisibleInSettings TEXT',
                 'PcEditableInSettings TEXT', 'PcVisibleLocal TEXT', 'PcEditableLocal TEXT', 'DataType INTEGER',
                 'DefaultUnit INTEGER', 'DefaultPrefix INTEGER']

def block_row(el, datatype_tag='ParameterValueType'):
    up = el.find('UnitAndPrefixes')
    unit = units[text(up, 'Unit')] if up is not None else -1
    prefix = prefixes.get(text(up, 'UnitPrefix'), -1) if up is not None else -1
    return dict(Id=int(el.get('Id')), Name=text(el, 'Name'), Caption=text(el, 'Caption'), Description=text(el, 'Description'),
                Visible=flag(text(el, 'Visible') == 'true'), AllowCustomValues=flag(text(el, 'AllowCustomValues') == 'true'),
                AllowCustomDropDownValues=flag(text(el, 'AllowCustomDropDownValues') == 'true'), InRegionMask=region_mask(el),
                IsGlobal=flag(text(el, 'IsGlobal') == 'true'), InstVisibleInSettings='False', InstEditableInSettings='False',
                InstVisibleLocal=flag(text(el, 'InstrumentVisibleLocal') == 'true'), InstEditableLocal=flag(text(el, 'InstrumentEditableLocal') == 'true'),
                PcVisibleInSettings='False', PcEditableInSettings='False', PcVisibleLocal=flag(text(el, 'PcVisibleInMeasurements') == 'true'),
                PcEditableLocal=flag(text(el, 'PcEditableInMeasurements') == 'true'), DataType=int(text(el, datatype_tag, '0')),
                DefaultUnit=unit, DefaultPrefix=prefix)

value_columns = ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'InRegionMask TEXT', 'IsValueDefault TEXT']

def value_rows(el):
    defaults = {d.text for d in el.findall('defaultValue')}
    attrs = el.find('Attributes')
    for a in ([] if attrs is None else attrs.findall('Attribute')):
        yield dict(Id=int(a.get('Id')), Name=text(a, 'Value'), Caption=text(a, 'Caption', text(a, 'Value')),
                   InRegionMask=region_mask(a), IsValueDefault=flag(a.get('Id') in defaults))

# parameters of the three families (1 data base, 2 measurement, 3 profile) and their values
table('Parameters', block_columns + ['ParameterFamily INTEGER', 'ParameterPointerToParameter INTEGER'])
table('ParametersValues', value_columns + ['ParentParameterId INTEGER', 'ParameterFamilyId INTEGER'])
for family, fileName, listTag in [(1, 'DataBaseParameters.xml', 'DataBaseParameters'), (2, 'MeasurementParameters.xml', 'FunctionParameters'), (3, 'ProfileParameters.xml', 'ProfileParameters')]:
    for p in load(fileName).find(listTag):
        row = block_row(p)
        row.update(ParameterFamily=family, ParameterPointerToParameter=text(p, 'DataBaseParameterPointer') or None)
        insert('Parameters', row)
        for v in value_rows(p):
            v.update(ParentParameterId=int(p.get('Id')), ParameterFamilyId=family)
            insert('ParametersValues', v)

# structure object types: parameters (1) and comments (2) and their parents
table('BaseObjects', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT'])
table('BaseObjectsParameterConnections', ['DataBaseObjectId INTEGER', 'DataBaseParameterId INTEGER', 'ConnectionType INTEGER', 'InRegionMask TEXT', 'IsNamingParameter TEXT', 'parameterGroupGuId TEXT'])
table('BaseObjectsParentConnections', ['DataBaseObjectId INTEGER', 'DataBaseParentObjectId INTEGER', 'InRegionMask TEXT'])
for o in load('DataBaseBaseObjects.xml').find('BaseObjects'):
    oid = int(o.get('Id'))
    insert('BaseObjects', dict(Id=oid, Name=text(o, 'Name'), Caption=text(o, 'Caption'), Description=text(o, 'Description')))
    for p in o.find('Parameters'):
        insert('BaseObjectsParameterConnections', dict(DataBaseObjectId=oid, DataBaseParameterId=int(p.get('dbElementID')), ConnectionType=1, InRegionMask='',
                                                        IsNamingParameter=flag(p.get('dbElementID') == text(o, 'ObjectNamingParameter')), parameterGroupGuId=''))
    for c in o.find('Comments'):
        insert('BaseObjectsParameterConnections', dict(DataBaseObjectId=oid, DataBaseParameterId=int(c.get('dbElementID')), ConnectionType=2, InRegionMask='', IsNamingParameter='False', parameterGroupGuId=''))
    for parent in o.find('Parents'):
        insert('BaseObjectsParentConnections', dict(DataBaseObjectId=oid, DataBaseParentObjectId=int(parent.get('Id')), InRegionMask=region_mask(parent)))

# results, limits and measurements
table('MeasurementResults', block_columns)
for r in load('MeasurementResults.xml').find('MeasurementResults'):
    insert('MeasurementResults', block_row(r, 'ResultDataType'))
table('MeasurementLimits', block_columns)
table('MeasurementLimitValues', value_columns + ['ParentLimitId INTEGER'])
for l in load('MeasurementResultLimits.xml').find('MeasurementLimits'):
    insert('MeasurementLimits', block_row(l))
    for v in value_rows(l):
        v.update(ParentLimitId=int(l.get('Id')))
        insert('MeasurementLimitValues', v)
table('Measurements', block_columns)
table('MeasurementsParametersConnections', ['MeasurementId INTEGER', 'ParameterId INTEGER'])
table('MeasurementsResultsConnections', ['MeasurementId INTEGER', 'ResultId INTEGER', 'isSubResult TEXT'])
table('MeasurementResultsLimitsConnections', ['MeasurementId INTEGER', 'MeasurementResultId INTEGER', 'MeasurementLimitId INTEGER', 'CompareSign TEXT', 'Visible TEXT', 'Editable TEXT'])
table('MeasurementsAreaGroupsConnections', ['MeasurementId INTEGER', 'AreaGroupId INTEGER'])
table('MeasurementsGraphConnections', ['MeasurementId INTEGER', 'GraphId INTEGER'])
for m in load('Measurements.xml').find('Measurements'):
    mid = int(m.get('Id'))
    insert('Measurements', block_row(m))
    for p in m.find('Parameters'):
        insert('MeasurementsParametersConnections', dict(MeasurementId=mid, ParameterId=int(p.get('Id'))))
    for tag, sub in [('Results', False), ('SubResults', True)]:
        for r in m.find(tag):
            insert('MeasurementsResultsConnections', dict(MeasurementId=mid, ResultId=int(r.get('Id')), isSubResult=flag(sub)))
            for l in r.find('Limits'):
                insert('MeasurementResultsLimitsConnections', dict(MeasurementId=mid, MeasurementResultId=int(r.get('Id')), MeasurementLimitId=int(text(l, 'LimitId')),
                                                                   CompareSign=text(l, 'Comparer'), Visible=flag(text(r, 'Visible') == 'true'), Editable=flag(text(r, 'Editable') == 'true')))
    for g in m.find('Graphs'):
        insert('MeasurementsGraphConnections', dict(MeasurementId=mid, GraphId=int(g.get('Id'))))
    for a in m.find('AreaGroups'):
        insert('MeasurementsAreaGroupsConnections', dict(MeasurementId=mid, AreaGroupId=int(a.get('Id'))))

# graph streams with their axes, graphs with their streams
common = ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'Visible TEXT']
def common_row(el):
    return dict(Id=int(el.get('Id')), Name=text(el, 'Name'), Caption=text(el, 'Caption'), Description=text(el, 'Description'), Visible=flag(text(el, 'Visible') == 'true'))
table('MeasurementsStreams', common + ['ValueDataType INTEGER'])
table('MeasurementsSteamAxis', common + ['StreamId INTEGER', 'PossitionIndex INTEGER', 'ValueDataType INTEGER', 'AssosiatedObject TEXT', 'AssosiatedObjectId INTEGER'])
for s in load('MeasurementGraphStreams.xml').find('MeasurementGraphStreams'):
    insert('MeasurementsStreams', dict(common_row(s), ValueDataType=int(text(s, 'ValueDataType'))))
    for a in s.find('Axes'):
        ao = a.find('AssosiatedObject')
        insert('MeasurementsSteamAxis', dict(common_row(a), StreamId=int(s.get('Id')), PossitionIndex=int(a.get('pIndex')), ValueDataType=int(text(a, 'ValueDataType')),
                                             AssosiatedObject=ao.get('Type'), AssosiatedObjectId=int(ao.text)))
table('MeasurementsGraphs', common)
table('MeasurementsGraphsStreamsConnection', ['GraphId INTEGER', 'StreamId INTEGER', 'PossitionIndex INTEGER'])
for g in load('MeasurementGraphs.xml').find('MeasurementGraphs'):
    insert('MeasurementsGraphs', common_row(g))
    for s in g.find('Streams'):
        insert('MeasurementsGraphsStreamsConnection', dict(GraphId=int(g.get('Id')), StreamId=int(s.get('Id')), PossitionIndex=int(s.get('pIndex'))))

# certificates and the wizard parameters of each
table('ReportCertificates', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'RegionCode TEXT', 'FileName TEXT', 'InRegionMask TEXT'])
table('ReportCertificateNamedGroups', ['CertificateId INTEGER', 'GroupGuId TEXT', 'Name TEXT', 'Caption TEXT', 'Description TEXT'])
table('ReportCertificateParameters', block_columns + ['CertificateId INTEGER', 'DataBaseParameterPointer INTEGER', 'IsObjectStandAlone TEXT'])
table('ReportCertificateParametersValues', value_columns + ['CertificateId INTEGER', 'ParameterId INTEGER', 'MultiLineString TEXT'])
table('ReportCertificatePointers', ['CertificateId INTEGER', 'ParameterId INTEGER', 'DataBaseParameterId INTEGER', 'DataBaseAttributeId INTEGER', 'WizardParameterId INTEGER'])
for c in load('Certificates.xml').find('Certificates'):
    cid = int(c.get('Id'))
    insert('ReportCertificates', dict(Id=cid, Name=text(c, 'Name'), Caption=text(c, 'Caption'), Description=text(c, 'Description'),
                                      RegionCode=text(c, 'regionCode'), FileName=text(c, 'fileName'), InRegionMask=region_mask(c)))
    for w in load(os.path.join('Certificates', text(c, 'fileName') + '.xml')).find('WizardParameters'):
        row = block_row(w)
        row.update(CertificateId=cid, DataBaseParameterPointer=text(w, 'DataBaseParameterPointer') or None, IsObjectStandAlone=flag(text(w, 'IsObjectStandAlone') == 'true'))
        insert('ReportCertificateParameters', row)
        for v in value_rows(w):
            v.update(CertificateId=cid, ParameterId=int(w.get('Id')), MultiLineString='')
            insert('ReportCertificateParametersValues', v)

# fuse types (FuseStandards) and their fuse tables
table('FuseStandards', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'InRegionMask TEXT', 'ValueType INTEGER', 'ValueUnit INTEGER'])
table('Fuses', ['FuseStandardId INTEGER', 'DisconnectionTime TEXT', 'RatedCurrent TEXT', 'Value TEXT'])
valueTypes = {'ShortCircuitCurrent': 1, 'LoopImpedance': 2}
for f in load('FuseTypes.xml').find('FuseTypes'):
    fid = int(f.get('Id'))
    insert('FuseStandards', dict(Id=fid, Name=text(f, 'Name'), Caption=text(f, 'Caption'), Description=text(f, 'Description'), InRegionMask=region_mask(f),
                                 ValueType=valueTypes[text(f, 'ValueType')], ValueUnit=units[text(f, 'ValueUnit')]))
    for fuse in load(os.path.join('Fuses', text(f, 'fileName') + '.xml')).find('Fuses'):
        insert('Fuses', dict(FuseStandardId=fid, DisconnectionTime=text(fuse, 'DisconnectionTime'), RatedCurrent=text(fuse, 'RatedCurrent'), Value=text(fuse, 'Value')))

# languages and reserved words
table('Languages', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'Code TEXT', 'IsBaseLanguage TEXT', 'IsTranslatable TEXT'])
for l in load('Languages.xml').find('Languages'):
    insert('Languages', dict(Id=int(l.get('Id')), Name=text(l, 'Name'), Caption=text(l, 'Caption'), Description=text(l, 'Description'), Code=text(l, 'LanguageCode'),
                             IsBaseLanguage=flag(text(l, 'IsBaseLanguage') == 'true'), IsTranslatable=flag(text(l, 'IsTranslatable') == 'true')))
table('ReservedWords', ['Id INTEGER', 'Name TEXT'])
for w in load('ReservedWords.xml').find('ReservedWords'):
    insert('ReservedWords', dict(Id=int(w.get('Id')), Name=w.get('Name')))

# instruments and their profiles (variants)
table('InstrumentProfiles', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'Code TEXT', 'InRegionMask TEXT'])
table('Instruments', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'InRegionMask TEXT'])
table('ConnectionsProfilesInstruments', ['instrumentId INTEGER', 'ProfileId INTEGER'])
table('InstrumentAndProfilesKopaData', ['InstrumentId INTEGER', 'ProfileId INTEGER', 'KopaItemCode TEXT', 'KopaItemName TEXT', 'KopaShortItemName TEXT'])
for v in load('InstrumentVariants.xml').find('InstrumentVariants'):
    insert('InstrumentProfiles', dict(Id=int(v.get('Id')), Name=text(v, 'Name'), Caption=text(v, 'Caption'), Description=text(v, 'Description'), Code=text(v, 'Code'), InRegionMask=region_mask(v)))
    if v.find('KopaData') is not None:
        k = v.find('KopaData')
        insert('InstrumentAndProfilesKopaData', dict(InstrumentId=None, ProfileId=int(v.get('Id')), KopaItemCode=text(k, 'KopaItemCode'), KopaItemName=text(k, 'KopaItemName'), KopaShortItemName=text(k, 'KopaShortItemName')))
for i in load('Instruments.xml').find('Instruments'):
    insert('Instruments', dict(Id=int(i.get('Id')), Name=text(i, 'Name'), Caption=text(i, 'Caption'), Description=text(i, 'Description'), InRegionMask=region_mask(i)))
    for v in i.find('Variants'):
        insert('ConnectionsProfilesInstruments', dict(instrumentId=int(i.get('Id')), ProfileId=int(v.text)))
    if i.find('KopaData') is not None:
        k = i.find('KopaData')
        insert('InstrumentAndProfilesKopaData', dict(InstrumentId=int(i.get('Id')), ProfileId=None, KopaItemCode=text(k, 'KopaItemCode'), KopaItemName=text(k, 'KopaItemName'), KopaShortItemName=text(k, 'KopaShortItemName')))

# formulas with their script text
table('CustomFormulas', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT', 'FileName TEXT'])
table('CustomFormulasContent', ['FormulaId INTEGER', 'Content TEXT'])
for f in load('Formulas.xml').find('Formulas'):
    insert('CustomFormulas', dict(Id=int(f.get('Id')), Name=text(f, 'Name'), Caption=text(f, 'Caption'), Description=text(f, 'Description'), FileName=text(f, 'FormulaFile')))
    with open(os.path.join(BASE, 'Formulas', text(f, 'FormulaFile'))) as script:
        insert('CustomFormulasContent', dict(FormulaId=int(f.get('Id')), Content=script.read()))

# lists kept empty in this schema
table('AreaGroups', ['Id INTEGER', 'Name TEXT', 'Caption TEXT', 'Description TEXT'])
table('InspectionBaseTests', ['Id INTEGER', 'Name TEXT', 'ParentId INTEGER'])
table('InspectionTests', ['Id INTEGER', 'Name TEXT', 'ParentId INTEGER'])

db.commit()
db.close()
print('written', DB)
